using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayGlobal : MonoBehaviour {
	public static GamePlayGlobal instance = null;
		public Text currentScore;

		public GameObject currentScoreReplayMenu;

		public Text HighestScore;
	    public int iHighestScore;
		public GameObject gameMusic;
		public GameObject menuMusic;
		public GameObject crashSFX;
	    public bool mute;
	    private int numOfGamesPlayed = 0;
		public bool bPurchasedNoAdds;
		public GameObject leftpanel;
		public GameObject rightpanel;
	    int count = 0;
		
public static bool Skidonoff;
	//ShopCanvas
	public Canvas modeunlock, bikecanvas, MainMenucanvas, Gameovercanvas, Gameplaycanvas, purchasecanvas, ChooseCarCanvas, tutorialcanvas;

	public RawImage lock_image;
	//SoundSetting
	public RawImage sound,soundGameover;
	public Texture[] soundonoff;
	public Text Currentscore_txt,Highscore_txt;
    public static bool gamestart;
	//HighScoreImages
	public RawImage highscoreimage;
	[Header("ChooseCarLocks")]
	public GameObject[] CarLocks;

	[Header("FacebookShareSuccessButtonHide")]
	public GameObject facebookbtn;
	public GameObject okbtn;
	public GameObject facebooktext;
	private int screenShotCounter;
	public GameObject jHighScoreScript;
	int addWaitCounter = 0;

	//Singleton Reference
	void Awake ()
		{
		if (PlayerPrefs.GetInt ("bikeunlock") == 2)
				{
						facebookbtn.SetActive (false);
						facebooktext.SetActive (false);
						okbtn.SetActive (true);
		} else {
						facebookbtn.SetActive (true);
						facebooktext.SetActive (true);
						okbtn.SetActive (false);
				}
        instance = this;


		leftpanel.SetActive(false);
		rightpanel.SetActive(false);
		//--Hide Buttons//
		
		modeunlock.enabled = false;
		//--Extra Two Mode Buttons Canvas--//
		bikecanvas.enabled = false;
		//--GameOver Buttons--//
		Gameovercanvas.enabled = false;
		//--Reset Canvas Hide in GameOver--//
		Gameplaycanvas.enabled = false;
		//--ChosseCarCanvas--//
		ChooseCarCanvas.enabled = false;
		//--TutorialCanvas--//
		tutorialcanvas.enabled = false;
		//--MainMenu Canvas--//
		MainMenucanvas.enabled = true;
		//--Purchase Canvas--//
		purchasecanvas.enabled = false;
		
		//Set High Quality
		QualitySettings.SetQualityLevel(2);
		
StartCoroutine ("checkInternetConnection");
		
	}

    IEnumerator checkInternetConnection()
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
        PlayerPrefs.SetInt("Interneton", 0);
    }
    else {
      PlayerPrefs.SetInt("Interneton", 1);
    }
		StopCoroutine ("checkInternetConnection");
		
	}
			
		//Mute Game 
	  public	void MuteGame()
		{
		  //pause menu sound
                //http://docs.unity3d.com/ScriptReference/AudioListener-volume.html
				
				if(mute)
				{
                        AudioListener.volume = 1;
						sound.texture = soundonoff[0];
						soundGameover.texture = soundonoff[0];
					mute = false;
					
					PlaySound(menuMusic, true, 0.3f, 1);

				}else
				{
				
                        AudioListener.volume = 0;
						sound.texture = soundonoff[1];
						soundGameover.texture = soundonoff[1];
					mute = true;
					
					StopSound(menuMusic, true);
				}
				ES2.Save(mute, "bmute");
		}
		
		public void PlaySound(GameObject soundObject, bool fade,  float MaxVolume, float delay)
		{
				if(!mute)
				{
						//get the audio source from the soundobject
						soundObject.GetComponent<AudioManager>().audio = soundObject.GetComponent<AudioSource>();

						//play that audio
						soundObject.GetComponent<AudioManager>().playMusic = true;

						//setting fade boolean to 
						//true this set it to fade out on play
						soundObject.GetComponent<AudioManager>().fade = fade;

						//set the media player's volume
						soundObject.GetComponent<AudioManager>().maxVolume = MaxVolume;
						soundObject.GetComponent<AudioManager>().delay = delay;
				}
		}

		public void StopSound(GameObject soundObject, bool fade)
		{
				//Stop Sound
				soundObject.GetComponent<AudioManager>().stopMusic = true;

				//if fade is on fade out the sound
				soundObject.GetComponent<AudioManager>().fade = fade;
		}

	//Get ES2 values of Highscore and mute bool to set the values of highscore and sound icons
	void Start()
	{
	    mute = false;
        if (ES2.Exists("bmute"))
        {
           
            mute = ES2.Load<bool>("bmute");
        }
        //MuteSoundDone
	    if(mute)
	    {

                      AudioListener.volume = 0;
                    sound.texture = soundonoff[1];
					soundGameover.texture = soundonoff[1];
	    }else{

                    AudioListener.volume = 1;
					sound.texture = soundonoff[0];
					soundGameover.texture = soundonoff[0];
         }

        //Start Menu Music
		
		PlaySound(menuMusic, true, 0.3f, 1);
		
		
        if (ES2.Exists("jIntHighScore1"))
        {
            iHighestScore = ES2.Load<int>("jIntHighScore1");
        }

    }
    void Update()
    {
		#if UNITY_ANDROID
		if(Input.GetKeyDown(KeyCode.Escape)) {
			AndroidDialog dialog = AndroidDialog.Create( "Quit App", "Are you sure you want to quit Mad Drift ?", "Yes","No" );
			dialog.OnComplete += OnBackPressed;
		}
        #endif

		if (Facebookmanager.bikeon)
		{
			lock_image.enabled =false;
		}else if(!Facebookmanager.bikeon)
		{
			lock_image.enabled =true;
		}
    }

		void OnBackPressed( AndroidDialogResult result ) {
			
			switch( result ) {
			case AndroidDialogResult.YES:
				Application.Quit ();
				break;
			case AndroidDialogResult.NO:
				break;
			}
		}

		public void onofftutorial()
		{
				int mytut = PlayerPrefs.GetInt("mytutorial");
				if(mytut==1)
			{
				gamestart = true;
				tutorialcanvas.enabled = false;
			}
			else
			{
				gamestart = false;
				Debug.Log ("tutroenable");
				tutorialcanvas.enabled = true;
				PlayerPrefs.SetInt("mytutorial",1);
				Invoke ("Closetutorial", 3.0f);
			}

				
		}
		void Closetutorial()
		{
			gamestart = true;
			tutorialcanvas.enabled = false;
		}

		//TutotrialButtonClicked
		public void TutorialEnabled()
		{
			onofftutorial();

            count++;

        modeunlock.enabled = false;
        bikecanvas.enabled = false;
        Gameovercanvas.enabled = false;
        Gameplaycanvas.enabled = true;
        MainMenucanvas.enabled = false;
		highscoreimage.enabled = false;
		ChooseCarCanvas.enabled = false;

		//TireCollision

		Skidonoff = true;
		leftpanel.SetActive(true);
		rightpanel.SetActive(true);

        if (count < 2)
            Car.instance.mystart();

        GameObject dustremove = GameObject.FindGameObjectWithTag("dust");
        
       if (dustremove)
				{
                   Destroy(dustremove);
				}

        if (count >= 2)
					{
						Car.instance.mystart();
						GameObject playerremove = GameObject.FindWithTag("player");
						//FindWithTag can only return one GameObject so no need for foreach
						if (playerremove)
						{
								Destroy(playerremove);
						}

                        Invoke("Waiting", 0.5f);
				}
        	
        StopSound(menuMusic, true);

        PlaySound(gameMusic, true, 1.0f, 1);

    	
 GetComponentInChildren<jAddsReader>().HideBanner();
				
				
		}
		void Waiting()
		{
				Car.instance.wheel1 = GameObject.Find("FrontRight");
				Car.instance.wheel2 = GameObject.Find("FrontLeft");
				Car.instance.wheel3 = GameObject.Find("BackRight");
				Car.instance.wheel4 = GameObject.Find("BackLeft");
		}		
		
		//Tutorial
		public void TutorialClick()
		{
		}

	//MainMenu
	//Activate GameOver Menu
public void ActivateGameOverMenu()
{
		gamestart = false;
        modeunlock.enabled = false;
        bikecanvas.enabled = false;
        Gameovercanvas.enabled = true;
        Gameplaycanvas.enabled = false;
        MainMenucanvas.enabled = false;
        purchasecanvas.enabled = false;
		ChooseCarCanvas.enabled = false;
		tutorialcanvas.enabled = false;
		leftpanel.SetActive(false);
		rightpanel.SetActive(false);

        numOfGamesPlayed++;
        addWaitCounter++;
        if (addWaitCounter >= 4)
        {
            gameObject.GetComponentInChildren<jAddsReader>().ShowHeyZapAdd();
            addWaitCounter = 0;
        }
        gameObject.GetComponentInChildren<jAddsReader>().ShowBanner();

        PlaySound(menuMusic, true, 0.7f, 0.5f);
		
		//Remove Score String and Store as Int
		double Score_d = double.Parse (currentScore.text);
		int Score_i = (int)Score_d;

		//HighestScore
		Highscore_txt.text = iHighestScore.ToString ();
		//CurrentScore
		Currentscore_txt.text = Score_i.ToString ();
		
        //Check if Score is above High Score
	if (Score_i > iHighestScore) {
						highscoreimage.enabled = true;
			//Show Current Replay Score
			Debug.Log(Score_i);
		
		ES2.Save (Score_i, "jIntHighScore1");

		//Assign Replay Score
		HighestScore.text = Score_i.ToString ();
    	jHighScoreScript.GetComponent<JHighScore>().PostScore(Score_i);
		iHighestScore = Score_i;
				}

				if (mute) {
						sound.texture = soundonoff [1];
						soundGameover.texture = soundonoff [1];
				} else {
						sound.texture = soundonoff [0];
						soundGameover.texture = soundonoff [0];
				}

}

	//After gameplay button to modeselect on replay
public void Play_Click()
{
   modeunlock.enabled = true;
   MainMenucanvas.enabled = false;
}




//Card Mode or Bike Mode clicked
public void CarMode_Click ()
{
		PlayerPrefs.SetInt ("modeselect", 1);
        TutorialEnabled();

		modeunlock.enabled = false;
}


public void BikeMode_Click()
{
		int unlock = PlayerPrefs.GetInt ("bikeunlock");
		PlayerPrefs.SetInt ("modeselect", 0);

		//Selete Bike
       if(unlock == 2)
	   {
		   bikecanvas.enabled = false;
		   modeunlock.enabled = false;
						TutorialEnabled();
		}else{
            bikecanvas.enabled = true;
        }
}

//when clicked on wheelST unlock
public void Bike_Close()
{
		bikecanvas.enabled = false;
}

//Game_Over
public void GameOverModeSelect()
{

Play_Click();

}

public void Changemode_close()
{
      modeunlock.enabled = false;
		MainMenucanvas.enabled = true;
}

//NoadsClick
public void Noadd_Click()
{
        purchasecanvas.enabled = true;
}

public void purchase_Click()
	{
        purchasecanvas.enabled = false;
		GameBillingManagerExample.init();
		MyPurchase();
	}
 	//NoadClose
 	public void Noadd_Close()
	{
        purchasecanvas.enabled = false;
	}
 	
 	void MyPurchase()
	{
		//Wait for 1 second for inapp in android service to start properly
		Invoke("noadpurchase", 1.0f);
	}
	
	public void noadpurchase()
	{
	GameBillingManagerExample.purchase("com.rentemex.maddriftnoadds");
	}


		//ChooseCar
		//Disable the Locken image in choosecar menu
public void LockDisable()
{
        for (int m = 0; m < CarLocks.Length; m++)
        {
                    CarLocks[m].SetActive(false);
            }
}

public void ChooseCar_Click()
{
       if( PlayerPrefs.GetInt ("bikeunlock") == 2)
				{
						for (int n = 0; n < CarLocks.Length; n++)
						{
								CarLocks[n].SetActive(false);
						}
				}

		ChooseCarCanvas.enabled = true;

}
public void ChooseCar_Close()
{
        ChooseCarCanvas.enabled = false;
}

public void CarClick(int mycar)
{	

						 				if (PlayerPrefs.GetInt ("bikeunlock") == 2)
						 				{
												for (int n = 0; n < CarLocks.Length; n++)
												{
							                   		 CarLocks[n].SetActive(false);
												}

							PlayerPrefs.SetInt ("SelectCar", mycar);
						 				} else {
						 						PlayerPrefs.SetInt ("SelectCar", 1);
						 				}
}
//Rate us
public void RateUs()
{

                #if UNITY_ANDROID
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.garmetix.maddrift&hl=en");
               #endif
				
}

public void MoreGames()
{
                Application.OpenURL("https://play.google.com/store/apps/developer?id=RenteMex&hl=en");

}


		//On application quit set interneton value to zero
	  void OnApplicationQuit()
	  {
			PlayerPrefs.SetInt("Interneton", 0);
			
		}
}
