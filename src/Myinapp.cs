/*
 * Initializes the billing helper on start. Boost requests one fixed product purchase.
 */
using UnityEngine;

public class Myinapp : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{
		GameBillingManagerExample.init();
	}
	public void Boost()
	{
		GameBillingManagerExample.purchase("com.rentemex.maddriftnoadds");
	}
}
