using UnityEngine;

public class AudioManager : MonoBehaviour {

		public AudioSource audio;

    public float maxVolume;

    public bool fade;
		public bool playMusic;
		public float delay;
		private float currentDelay;
    public bool stopMusic;

    /// <summary>
    /// Volume changes by 0.5 per second, so a fade from 0 up to a maxVolume of 1 takes about two
    /// seconds.
    /// </summary>
    private float fadeSpeed = 0.5f;

		// Use this for initialization
	void Start () {

        audio = gameObject.GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {

        // Fades only run while the source is playing; a stopped source instead counts down the
        // start delay when playMusic is set.
        if (audio.isPlaying)
        {
            //If script wants to stop the music
            if (stopMusic)
            {
                //if fade is checked
                if (fade)
                {
                    //fade out sound
                    audio.volume = audio.volume - fadeSpeed * Time.deltaTime;

                    //if music is complete silient
                    if (audio.volume <= 0)
                    {
                        //stop music and reset stopMusic boolean
                        audio.Stop();
                        stopMusic = false;
                    } 

                }
                else
                {
                    //else stop music and set volume back to 0 and reset stopMusic boolean
                    audio.Stop();
                    audio.volume = 0;
                    stopMusic = false;
                }

            }
            else if (audio.volume < maxVolume)
            {
                //if music is playing and if fade is still on increase the volume to the max
								//and is not at max update volume
                audio.volume += fadeSpeed * Time.deltaTime;
						}
						else
						{
						//if music is at volume just set it to the max volume
						audio.volume = maxVolume;
						}
						
        }
				else if(playMusic)
				{
				currentDelay += Time.deltaTime;
				
					if(currentDelay >= delay)
					{
					audio.Play();
          // Cleared so the clip starts only once per request; the delay timer is reset below for
          // the next request.
          playMusic = false;
          
           if (fade)
           {
              //if fade is on, set the volume to 0 since we are fading it.
              audio.volume = 0;
            }
            else
            {
              audio.volume = maxVolume;
            }
            currentDelay = 0f;
				}
		}
	}
}
