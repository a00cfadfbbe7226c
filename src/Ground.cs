using UnityEngine;
using UnityEngine.UI;
public class Ground : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Tiles 500 units behind the camera are removed and replaced ahead, so the number of tiles
		// stays constant.
		if( transform.position.z < Camera.main.transform.position.z - 500 )
		{
			Destroy( gameObject );
			
			GameObject gamePlay = GameObject.Find("GamePlay");        
			gamePlay.GetComponent<GamePlay>().CreateGround();
		}
	}
}
