/*
 * Places pairs of randomly chosen wall prefabs at x -105 and 105, each pair 90 units further along
 * z. GameStart restarts at z 36 and lays five pairs, from z 36 to 396. After that, a left-side
 * wall passing the camera calls CreateWall to add one pair ahead.
 */
using UnityEngine;

public class WallSpawn : MonoBehaviour {

	//Prefabs
	public GameObject Walls0;
	public GameObject Walls1;
	public GameObject Walls2;
	public GameObject Walls3;
	public GameObject Walls4;
	public GameObject Walls5;

	public float zlastWallPos;
	int xPosWalls = 105;

	public void GameStart()
	{
		zlastWallPos = 36;
		CreateWall ();
		CreateWall ();
		CreateWall ();
		CreateWall ();
		CreateWall ();
	}
	public void CreateWall()
	{
		Instantiate (GetRandomWall(), new Vector3 (-xPosWalls, 0, zlastWallPos), Walls0.transform.rotation);
		Instantiate (GetRandomWall(), new Vector3 (xPosWalls, 0, zlastWallPos), Walls0.transform.rotation);
		zlastWallPos += 90;
	}

	GameObject GetRandomWall()	//Called twice per time.. so in total 10 objects are loaded per time game starts.
	{
		// This yields 0 to 5, so each prefab has a 1-in-6 chance, and the else branch is never
		// reached. Every wall takes Walls0's rotation.
		int randomNumber = Random.Range(0, 6);
		if(randomNumber == 0) {
			return Walls0;
		} else if(randomNumber == 1) {
			return Walls1;
		} else if(randomNumber == 2) {
			return Walls2;
		} else if(randomNumber == 3) {
			return Walls3;
		} else if(randomNumber == 4) {
			return Walls4;
		} else if(randomNumber == 5) {
			return Walls5;
		} else {
			return Walls0;
		}
	}
}
