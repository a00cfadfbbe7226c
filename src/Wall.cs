using UnityEngine;

public class Wall : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(transform.position.z < Camera.main.transform.position.z)
		{
			Destroy (this.gameObject);
			
			// Walls come in left and right pairs, so only the left wall asks for a new pair. This
			// avoids spawning two pairs for each pair passed.
			if(transform.position.x < 0)
			{
				GameObject wallManager = GameObject.Find("GamePlay");
				WallSpawn manager = (WallSpawn)wallManager.GetComponent("WallSpawn");
				manager.CreateWall();
			}
		}
	}
}
