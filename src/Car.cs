/*
 * Runs the player vehicle: Awake publishes the component through the static instance, and mystart
 * chooses and attaches a render model from saved preferences. FixedUpdate pushes the Rigidbody
 * forward, steers from the A/D keys or the UI trigger flags, turns the wheels, updates the score
 * from distance travelled and lays skid marks. A collision with a tagged object enters game-over
 * mode, freezes the body, and after two seconds ResetGame clears the course through GamePlay.Reset
 * and calls mystart again. The wheels are looked up by name 0.3 seconds after each mystart, so
 * until then they may be unset and the code checks them before use.
 */
using UnityEngine;
public class Car : MonoBehaviour
{
	public GameObject GameCommonGlobalObject;
	public static Car instance;
	public GameObject ParticleCar;
	public GameObject gamePlay;
	float timeLeftForNextSkid;
	bool creatingSkids;
	public GameObject[] skidSprite;
	public Rigidbody rb;
	public Vector3 eulerAngleVelocity;
	Vector3 localVel;
	float skidTimer;
	GameObject lastSkid;
	bool GameOverMode;
	public GameObject[] carRenderPrefab;
	public  GameObject carRenderObject;
	
	public GameObject bikepartpref;
	
	private float leftRotationSpeed = 150F;
	private float rightRotationSpeed = 150F;
	public float smooth = 2.0f;
	public float tiltAngle = 30.0f;
	public bool rotateLeft=false;
	public bool rotateRight=false;
	int myselection;
	public int CarNo ;
	[Header("CarWheels")]
	public GameObject wheel1;
	public GameObject wheel2;
	public GameObject wheel3;
	public GameObject wheel4;

	
	bool left;
	bool right;

	public GameObject backLine;

	int fiftyCounter;
	bool BfiftyCounter;

	void Awake()
	{
		instance = this;
		
	}
	public void mystart() 
	{
		
		int bikeunlock =PlayerPrefs.GetInt ("bikeunlock");
		CarNo = PlayerPrefs.GetInt ("SelectCar");
		
		BfiftyCounter = false;
		rb.isKinematic = false;
		myselection = PlayerPrefs.GetInt("modeselect");
		// Only the first pass of the loop runs, because both branches instantiate and then break.
		// With mode 1, a saved car index of 0 becomes 1 and that prefab is used; any other mode
		// uses prefab 0. With an empty prefab array the body never runs and carRenderObject keeps
		// its previous value.
		for(int i=0;i<carRenderPrefab.Length;i++)
		{
			
			
			if(bikeunlock==2)
			{
			
				if(myselection==1)
				{
				if(CarNo==0)
				{
					CarNo=1;
				}
				carRenderObject = GameObject.Instantiate (carRenderPrefab[CarNo], carRenderPrefab[CarNo].transform.position, this.transform.rotation)as GameObject;
				}
				else
				{
					carRenderObject = GameObject.Instantiate (carRenderPrefab[0], carRenderPrefab[0].transform.position, this.transform.rotation)as GameObject;
				}
				break;
				
			}
			else if(bikeunlock!=2)
			{
				if(myselection==1)
				{
					if(CarNo==0)
					{
						CarNo=1;
					}
					carRenderObject = GameObject.Instantiate (carRenderPrefab[CarNo], carRenderPrefab[CarNo].transform.position, this.transform.rotation)as GameObject;
				}
				else
				{
				carRenderObject = GameObject.Instantiate (carRenderPrefab[0], carRenderPrefab[0].transform.position, this.transform.rotation)as GameObject;
				}
				break;
			}
		}
		carRenderObject.transform.parent = this.transform;
		// This sets the world position, not the local one, so the model sits at the world origin
		// no matter where the car is.
		carRenderObject.transform.position = new Vector3 (0, 0, 0);
		carRenderObject.transform.Rotate (0, 180, 0);
		
		// Waiting runs after a delay and finds the wheels by name in the whole scene, so it needs
		// the new model's wheel objects to exist and be active.
		Invoke ("Waiting", 0.3F);
	}
	void Waiting()
	{
		
		wheel1 = GameObject.Find ("FrontRight");
		wheel2 = GameObject.Find ("FrontLeft");
		wheel3 = GameObject.Find ("BackRight");
		wheel4 = GameObject.Find ("BackLeft");

	}
	public void LeftTriggerDown()
	{
		// Pressing one side releases the other, so the touch flags never hold both directions at
		// once.
		left = true;
		RightTriggerUp();
		rotateLeft = true;
	}
	public void RightTriggerDown()
	{
		right = true;
		LeftTriggerUp();
		rotateRight = true;
	}
	public void LeftTriggerUp()
	{
		left = false;
		rotateLeft = false;
	}
	public void RightTriggerUp()
	{
		right = false;
		rotateRight = false;
	}



	void RotateWheels()
	{
		// The wheels spin about local x at 500 degrees per second per unit of speed. Right and
		// left wheels take opposite signs.
		if(wheel1 && wheel2 && wheel3 && wheel4) {

			wheel1.transform.Rotate(-(rb.velocity.magnitude*500)*Time.deltaTime,0,0 );
			wheel3.transform.Rotate(-(rb.velocity.magnitude*500)*Time.deltaTime,0,0 );
			wheel2.transform.Rotate(+(rb.velocity.magnitude*500)*Time.deltaTime,0,0 );
			wheel4.transform.Rotate(+(rb.velocity.magnitude*500)*Time.deltaTime,0,0 );
		}
	}
	
	void FixedUpdate () 
	{
		if(GamePlayGlobal.gamestart)
		{
			if(CarNo!=1)
			{
				RotateWheels();
			}
			
			if(ParticleCar)
			{
				ParticleCar.SetActive(false);
			}
			
			UpdateScores();
			if (!GameOverMode)
			{
				
				// The fixed-step force is 40000 * fixedDeltaTime, for example 800 per step at 0.02
				// s. At 200 or more units of speed it drops to 1, which stops acceleration.
				float force = 40000;
				if(rb.velocity.magnitude >= 200)
				{
					force = 1;
				}
				rb.AddForce(transform.forward * force * Time.fixedDeltaTime);
				
				if (Input.GetKey (KeyCode.A) || (left == true))
				{
					if(wheel1 && wheel2) {

						// A yaw of 330 turns the front wheels 30 degrees left. The roll copies the
						// car's own z angle.
						wheel1.transform.localRotation = Quaternion.Euler(-(rb.velocity.magnitude*500)*Time.deltaTime, 330, transform.localEulerAngles.z);
						wheel2.transform.localRotation = Quaternion.Euler(-(rb.velocity.magnitude*500)*Time.deltaTime, 330, transform.localEulerAngles.z);
					}
					
					// Holding a side raises its turn rate from 150 by 300 degrees per second, up
					// to 500. For example, after 1 s held the rate is 450, and it reaches the cap
					// after about 1.17 s. Releasing resets it to 150.
					leftRotationSpeed += 300 * Time.deltaTime;
					if(leftRotationSpeed >= 500)
					{
						leftRotationSpeed = 500;
					}
					eulerAngleVelocity.y = - leftRotationSpeed;
					
					// The turn per step is rate times fixedDeltaTime, so 150 * 0.02 gives 3
					// degrees. Any x or z set in the inspector on eulerAngleVelocity is applied
					// too. If both sides are held, both branches run and their turns largely
					// cancel.
					Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.fixedDeltaTime);
					rb.MoveRotation(rb.rotation * deltaRotation);
				}
				else
				{
					leftRotationSpeed = 150;
				}
				
				if (Input.GetKey (KeyCode.D) || (right == true))
				{
					if(wheel1 && wheel2) {
						wheel1.transform.localRotation = Quaternion.Euler(-(rb.velocity.magnitude*500)*Time.deltaTime, 30, transform.localEulerAngles.z);
						wheel2.transform.localRotation = Quaternion.Euler(-(rb.velocity.magnitude*500)*Time.deltaTime, 30, transform.localEulerAngles.z);
					}
					
					rightRotationSpeed += 300 * Time.deltaTime;
					if(rightRotationSpeed >= 500)
					{
						rightRotationSpeed = 500;
					}
					eulerAngleVelocity.y = rightRotationSpeed;
					
					Quaternion deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.fixedDeltaTime);
					rb.MoveRotation(rb.rotation * deltaRotation);
				}
				else
				{
					rightRotationSpeed = 150;
				}
				if(right == false && left == false && !Input.GetKey (KeyCode.A) && !Input.GetKey (KeyCode.D)) 
				{
					if(wheel1 && wheel2) {
						wheel1.transform.localRotation = Quaternion.Euler(-(rb.velocity.magnitude*500)*Time.deltaTime, 0, transform.localEulerAngles.z);
						wheel2.transform.localRotation = Quaternion.Euler(-(rb.velocity.magnitude*500)*Time.deltaTime, 0, transform.localEulerAngles.z);
					}
				}


				// While moving forward on world z, the back line follows 80 units behind the car
				// at x 0.
				if(rb.velocity.z >= 0)
				{
					backLine.transform.position = new Vector3(0, -1, transform.position.z - 80);
				}
				
			}
			
		}
		// The skid logic below runs even before the game starts, and during game over.
		localVel = transform.InverseTransformDirection(rb.velocity);
		// Skids start whenever forward local speed is under 50. Above 50 they continue for another
		// 0.5 s of accumulated time. The timer is only cleared when it expires, so partial time
		// carries over.
		if (localVel.z < 50) 
		{
			creatingSkids = true;
		}
		
		if(localVel.z > 50 && creatingSkids)//if car speed is greater than 50
		{
			skidTimer += Time.fixedDeltaTime;
			if(skidTimer > 0.5f)
			{
				creatingSkids = false;
				skidTimer = 0f;
			}
		}
		
		if (creatingSkids && GamePlayGlobal.Skidonoff ) 
		{
			skidMarks();
		}
		
		// skidMarks sets this to 0, so the check there passes on every step and a mark is laid
		// each physics step while skidding.
		timeLeftForNextSkid -= Time.fixedDeltaTime;
	}
	
	void UpdateScores() {
		// The score is world z divided by 100 and truncated, so z = 2050 gives 20. The score stays
		// at one value for 100 units, so SubmitAchievements is called on every step spent inside
		// that band.
		float total = transform.position.z / 100;
		
		int finalScore = (int)total;
		GamePlayGlobal.instance.currentScore.text = finalScore.ToString();
		
		
		if(finalScore == 20)
		{
			GameObject.Find("HighScoreManager").GetComponent<JHighScore>().SubmitAchievements(1); //submit achiv when 20
			
			
			
		}
		
		
		if(finalScore == 40)
		{
			GameObject.Find("HighScoreManager").GetComponent<JHighScore>().SubmitAchievements(3); // submit when 40

			
		}
		
		// BfiftyCounter is cleared only in mystart, so each run counts once. fiftyCounter survives
		// resets, so the fifth run that reaches 50 submits achievement 5, and counting then starts
		// over.
		if (finalScore == 50 && !BfiftyCounter) {
			fiftyCounter++;
			BfiftyCounter = true;
			
			if(fiftyCounter >=5) {
				GameObject.Find("HighScoreManager").GetComponent<JHighScore>().SubmitAchievements(5); // submit when 50 reached five times
				fiftyCounter = 0;
			}
		}
		
		if(finalScore == 60)
		{
			GameObject.Find("HighScoreManager").GetComponent<JHighScore>().SubmitAchievements(4); // submit when 60
			
			

			
		}
		
		
		if(finalScore == 100)
		{
			GameObject.Find("HighScoreManager").GetComponent<JHighScore>().SubmitAchievements(2); // submit when 100

			
			
		}
		
	}
	
	void skidMarks()
	{
		if (timeLeftForNextSkid <= 0)
		{
			if(Facebookmanager.bikeon==true)
			{
				if(myselection==1)
				{
					// Each new mark is created hidden at the car's x and z, just above the ground.
					// The previous mark is shown, aimed at the new one and tipped 90 degrees, so
					// it spans the gap between the two positions. Sprite 1 is used in mode 1,
					// sprite 0 otherwise, whatever the value of bikeon.
					GameObject skid = GameObject.Instantiate(skidSprite[1], new Vector3(gameObject.transform.position.x,0.02f,gameObject.transform.position.z), gameObject.transform.rotation)as GameObject;
					skid.GetComponent<Renderer>().enabled = false;
					if(lastSkid != null)
					{
						lastSkid.GetComponent<Renderer>().enabled = true;
						lastSkid.transform.LookAt(skid.transform.position);
						lastSkid.transform.Rotate(90, 0, 0);
						lastSkid.SetActive(true);
					}
					lastSkid = skid;
					timeLeftForNextSkid = 0f;
				}
				else
				{
					GameObject skid = GameObject.Instantiate(skidSprite[0], new Vector3(gameObject.transform.position.x,0.02f,gameObject.transform.position.z), gameObject.transform.rotation)as GameObject;
					skid.GetComponent<Renderer>().enabled = false;
					if(lastSkid != null)
					{
						lastSkid.GetComponent<Renderer>().enabled = true;
						lastSkid.transform.LookAt(skid.transform.position);
						lastSkid.transform.Rotate(90, 0, 0);
						lastSkid.SetActive(true);
					}
					lastSkid = skid;
					timeLeftForNextSkid = 0f;
				}

			
			}
			else if(Facebookmanager.bikeon==false)
			{
				if(myselection==1)
				{
					GameObject skid = GameObject.Instantiate(skidSprite[1], new Vector3(gameObject.transform.position.x,0.02f,gameObject.transform.position.z), gameObject.transform.rotation)as GameObject;
					skid.GetComponent<Renderer>().enabled = false;
					if(lastSkid != null)
					{
						lastSkid.GetComponent<Renderer>().enabled = true;
						lastSkid.transform.LookAt(skid.transform.position);
						lastSkid.transform.Rotate(90, 0, 0);
						lastSkid.SetActive(true);
					}
					lastSkid = skid;
					timeLeftForNextSkid = 0f;
				}
				else
				{
					GameObject skid = GameObject.Instantiate(skidSprite[0], new Vector3(gameObject.transform.position.x,0.02f,gameObject.transform.position.z), gameObject.transform.rotation)as GameObject;
					skid.GetComponent<Renderer>().enabled = false;
					if(lastSkid != null)
					{
						lastSkid.GetComponent<Renderer>().enabled = true;
						lastSkid.transform.LookAt(skid.transform.position);
						lastSkid.transform.Rotate(90, 0, 0);
						lastSkid.SetActive(true);
					}
					lastSkid = skid;
					timeLeftForNextSkid = 0f;
				}

			}
			
			
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// The tags are matched exactly as spelled in the project.
		if( collision.gameObject.tag == "Obsticle" || collision.gameObject.tag == "Wall"  || collision.gameObject.tag == "Finish")
		{
			CollidedWithSomething();
		}
	}
	
	void CollidedWithSomething()
	{
		int bikeunlock =PlayerPrefs.GetInt ("bikeunlock");
		// Turning off the global skid flag stops skidMarks at once, even though creatingSkids may
		// still be true.
		GamePlayGlobal.Skidonoff = false;
		// GameOverMode blocks repeated collisions during the two-second wait from replaying the
		// sound or scheduling a second reset.
		if(!GameOverMode)
		{
			GameCommonGlobalObject.GetComponent<GamePlayGlobal>().StopSound(GameCommonGlobalObject.GetComponent<GamePlayGlobal>().gameMusic, true);
			GameCommonGlobalObject.GetComponent<GamePlayGlobal>().PlaySound(GameCommonGlobalObject.GetComponent<GamePlayGlobal>().crashSFX, false, 1.0f, 0f);
			
			
			
			if(myselection==1)
			{
				carRenderObject.GetComponentInChildren<BrakeObject>().Brake();
			}
			
			// In this case the object tagged "player" is hidden, and bikepartpref is spawned at
			// the car's pose.
			if(bikeunlock==2 && myselection!=1)
			{
				
				GameObject player = GameObject.FindGameObjectWithTag("player");
				player.SetActive(false);
				GameObject.Instantiate (bikepartpref, this.transform.position, this.transform.rotation);
				
			}
	
			// A kinematic body ignores forces until mystart clears the flag again after the reset.
			rb.isKinematic = true;
			rb.velocity = new Vector3(0, 0, 0);
			rb.angularVelocity = new Vector3(0, 0, 0);
			
			if(!GameOverMode){
				Invoke ("ResetGame", 2);
			}
			GameOverMode = true;			
		}
	}
	
	public void ResetGame()
	{
		ParticleCar.SetActive(true);
		GamePlay gameplay = (GamePlay) gamePlay.GetComponent ("GamePlay");
		// GamePlay.Reset destroys obstacles, skids and pieces, rebuilds the course and opens the
		// game-over menu.
		gameplay.Reset ();
		this.transform.rotation = Quaternion.identity;
		this.transform.position = new Vector3 (0, 1.77f, 0);
		rb.velocity = new Vector3 (0, 0, 0);
		GameOverMode = false;
		backLine.transform.position = new Vector3(0, 4, transform.position.z - 70);
		
		// Destroy takes effect at the end of the frame, so for that frame the old model exists
		// alongside the new one made by mystart.
		Destroy(carRenderObject);
		
		mystart();
	}
}
