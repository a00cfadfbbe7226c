using UnityEngine;

public class BrakeObject : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	//------Triggered by Tire Script-------//
	public void Brake(){
		//--Get Main Car Object--//
		if(transform.parent){
			// Pieces gather at the parent car's position; with no parent nothing happens, not even
			// the Shatter message.
			GameObject MainObject = transform.parent.gameObject;
			
		//--Make Last Custom Shatter Call--//
		GetComponent<Collider>().SendMessage("Shatter", transform.position, SendMessageOptions.DontRequireReceiver);
		
		//--Work On Add-Ons--//
		GameObject[] CarBlast = GameObject.FindGameObjectsWithTag("CarPeices");
		// Affects every "CarPeices"-tagged object in the scene, not only this car's.
		foreach(GameObject c in CarBlast){
			c.transform.position = MainObject.transform.position;
			c.GetComponent<Rigidbody>().isKinematic = false;
			c.GetComponent<Rigidbody>().velocity = c.GetComponent<Rigidbody>().velocity.normalized;
			if(c.GetComponent<SphereCollider>()){
			c.GetComponent<SphereCollider>().isTrigger = false;
			};
		};
		};
	}
}
