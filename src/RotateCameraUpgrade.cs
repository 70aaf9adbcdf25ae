using UnityEngine;

public class RotateCameraUpgrade : MonoBehaviour {

	public float speed; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Yaw swings back and forth between 0 and 30 degrees, keeping the other axes.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
         Mathf.PingPong(Time.time * speed, 30.0f),
         transform.localEulerAngles.z);
		
		 
	}
}
