using UnityEngine;

public class HUDFPS : MonoBehaviour {
	private float accum   = 0; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	public float updateInterval = 0.5F;	
	
	public GameObject fpss;
	
	void  Start (){
		timeleft = updateInterval;  
	}
	
	void  Update (){
		timeleft -= Time.deltaTime;
		// Sums per-frame rates scaled by timeScale; dividing by frames gives the mean, e.g. three
		// frames at 0.02 s give 50 FPS.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 ) {
			
			float fps = accum / frames;
			string format = System.String.Format("{0:F2} FPS",fps);
			
			fpss.GetComponent<UILabel>().text = format;
			
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
