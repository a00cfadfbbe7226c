using UnityEngine;

public class CameraFollow : MonoBehaviour {
	 public GameObject Car;
	// Use this for initialization
    public float smoothTime = 0.3F;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
        if (Car)
        {
            // The camera follows half the car's X, so a car at x = 40 puts it at 20.
            float cameraX = Car.transform.position.x / 2;

            //--Orient Camera to X--//
            gameObject.transform.position = new Vector3(cameraX, 160f, (Car.transform.position.z - 70f));
        }

    }
}
