using UnityEngine;

public class RotateMainMenuCar : MonoBehaviour {

	private float speed;
	private bool onlyonce;
	// Use this for initialization
	void Start () {
		speed = 0.05f;
		onlyonce = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		// At speed 0.05 this is 18 degrees per second, one turn every 20 seconds.
		transform.Rotate(0, 360 * speed* Time.deltaTime, 0);
	}
}
