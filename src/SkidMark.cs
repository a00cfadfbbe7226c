using UnityEngine;

/// <summary>
/// Removes skid marks once they fall 100 units behind the camera.
/// </summary>
public class SkidMark : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (gameObject.transform.position.z < Camera.main.transform.position.z - 100) 
		{
			Destroy (gameObject);
		}	
	}
}
