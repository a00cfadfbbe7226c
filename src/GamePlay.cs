/*
 * Builds an endless course ahead of the car. Start lays two 600-unit ground tiles, picks a colour
 * theme, starts the walls and places five obstacle clusters from z 150. Each time the car passes
 * the nearest cluster, Update appends five more and moves two of them into the car's lane. Reset
 * destroys tagged leftovers, zeroes the positions, reruns Start and opens the game-over menu.
 * Ground tiles call CreateGround as they fall behind the camera.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
	public GameObject GameCommonGlobalObject;
	/// <summary>
	/// Start overwrites both values with 80 and 100.
	/// </summary>
	int minDistance = 85;
	int maxDistance = 105;
	float NearestObsticleZPos;
	float lastObsticleZPos;
	public GameObject Obsticle0;
	public GameObject Obsticle1;
	public GameObject Obsticle2;
	public GameObject Obsticle3;
	public GameObject Obsticle4;
	public GameObject Obsticle5;
	public GameObject Obsticle6;
	public GameObject Obsticle7;
	public GameObject Car;
	GameObject latestObsticle;
	float gamePlayTimer;
		
	//Ground
	public GameObject Ground;
	float zGroundPos;
	
	public void CreateGround()
	{
		Instantiate (this.Ground, new Vector3 (0, -1, zGroundPos), this.Ground.transform.rotation);
		zGroundPos += 600;
	}
	
	// Use this for initialization
	void Start ()
	{
		//Ground
		zGroundPos = 0;
		CreateGround ();
		CreateGround ();
		
		//Color
		GetComponent<ColorChanger>().ChangeColor(Random.Range(0, 6));
		
		gamePlayTimer = 0;
		
		// Random.Range with ints excludes the maximum, so early gaps are 80 to 99 units.
		minDistance = 80;
		maxDistance = 100;
		//Walls
		gameObject.GetComponent<WallSpawn> ().GameStart ();
		
		//Obsticle
		lastObsticleZPos += 150;
		
		SpawnObsticle (lastObsticleZPos);
		NearestObsticleZPos = lastObsticleZPos;
		lastObsticleZPos += Random.Range (minDistance, maxDistance);
		SpawnObsticle (lastObsticleZPos);
		lastObsticleZPos += Random.Range (minDistance, maxDistance);
		SpawnObsticle (lastObsticleZPos);
		lastObsticleZPos += Random.Range (minDistance, maxDistance);
		SpawnObsticle (lastObsticleZPos);
		lastObsticleZPos += Random.Range (minDistance, maxDistance);
		SpawnObsticle (lastObsticleZPos);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GamePlayGlobal.gamestart)
		{
		
		gamePlayTimer += Time.deltaTime;
		
		// Gaps become 85 to 94 after 15 s and 80 to 84 after 30 s. The timer restarts in Start.
		if(gamePlayTimer > 30)
		{
			minDistance = 80;
			maxDistance = 85;
		} 
		else if(gamePlayTimer > 15)
		{
			minDistance = 85;
			maxDistance = 95;
		}
		
		if (Car.transform.position.z > NearestObsticleZPos)
		{
			
			lastObsticleZPos += Random.Range (minDistance, maxDistance);
			SpawnObsticle (lastObsticleZPos);
			// The nearest marker becomes the first of the five new clusters, so the next batch is
			// triggered while four clusters still lie ahead.
			NearestObsticleZPos = lastObsticleZPos;
			// latestObsticle is the first obstacle of the newest cluster. Moving it to the car's x
			// places it in the car's path.
			Vector3 pos = latestObsticle.transform.position;
			pos.Set (Car.transform.position.x, latestObsticle.transform.position.y, latestObsticle.transform.position.z);
			latestObsticle.transform.position = pos;
			
			lastObsticleZPos += Random.Range (minDistance, maxDistance);
			SpawnObsticle (lastObsticleZPos);
			lastObsticleZPos += Random.Range (minDistance, maxDistance);
			SpawnObsticle (lastObsticleZPos);
			
			Vector3 pos1 = latestObsticle.transform.position;
			pos1.Set (Car.transform.position.x, latestObsticle.transform.position.y, latestObsticle.transform.position.z);
			latestObsticle.transform.position = pos1;
			
			lastObsticleZPos += Random.Range (minDistance, maxDistance);
			SpawnObsticle (lastObsticleZPos);
			lastObsticleZPos += Random.Range (minDistance, maxDistance);
			SpawnObsticle (lastObsticleZPos);
			
		}
		
		}
	}
	
	GameObject RandObsticle()
	{
		// This yields 0 to 7, and each value maps to a different prefab, so each of the eight has
		// a 1-in-8 chance. The initial Obsticle0 value is always replaced.
		int randomNumber = Random.Range(0, 8 );
		GameObject tmp = Obsticle0;
		if(randomNumber == 0) {
			tmp = Obsticle1;
		} else if(randomNumber == 1) {
			tmp = Obsticle2;
		} else if(randomNumber == 2) {
			tmp = Obsticle3;
		} else if(randomNumber == 3) {
			tmp = Obsticle4;
		} else if(randomNumber == 4) {
			tmp = Obsticle5;
		} else if(randomNumber == 5) {
			tmp = Obsticle6;
		} else if(randomNumber == 6) {
			tmp = Obsticle7;
		} else if(randomNumber == 7) {
			tmp = Obsticle0;
		}
		
		return tmp;
	}
	
	void SpawnObsticle(float zPos)
	{
	
		GameObject randomObsticle = RandObsticle();
		// Integer range, so x runs from -75 to 74.
		float xPosition = Random.Range (-75, 75);
		GameObject tmpObject = Instantiate (randomObsticle, new Vector3 (xPosition, 3, zPos), randomObsticle.transform.rotation) as GameObject;
		
		latestObsticle = tmpObject;
		
		// Each following obstacle is within 15 units of the previous one's z, using a float range,
		// so a cluster can drift up to 45 units from zPos.
		zPos = Random.Range (zPos - 15, zPos + 15);
		randomObsticle = RandObsticle();
		xPosition = Random.Range (-75, 75);
		Instantiate (randomObsticle, new Vector3 (xPosition, 3, zPos), randomObsticle.transform.rotation);
		zPos = Random.Range (zPos - 15, zPos + 15);
		randomObsticle = RandObsticle();
		xPosition = Random.Range (-75, 75);
		Instantiate (randomObsticle, new Vector3 (xPosition, 3, zPos), randomObsticle.transform.rotation);
		zPos = Random.Range (zPos - 15, zPos + 15);
		randomObsticle = RandObsticle();
		xPosition = Random.Range (-75, 75);
		Instantiate (randomObsticle, new Vector3 (xPosition, 3, zPos), randomObsticle.transform.rotation);
		
	}

	public void Reset()
	{
		// The tags are matched exactly as spelled in the project.
		GameObject[] obs = GameObject.FindGameObjectsWithTag ("Obsticle");
		
		foreach (GameObject my in obs)
		{
			Destroy (my);
		}

		
		GameObject[] skids = GameObject.FindGameObjectsWithTag ("DriftSprite");
		
		foreach (GameObject my in skids)
		{
			Destroy (my);
		}
		GameObject[] carPieces = GameObject.FindGameObjectsWithTag ("CarPeices");
		
		foreach (GameObject my in carPieces)
		{
			Destroy (my);
		}
		
		NearestObsticleZPos = 0;
		lastObsticleZPos = 0;
		Start();
		GameCommonGlobalObject.GetComponent<GamePlayGlobal>().ActivateGameOverMenu();
		
	}
}
