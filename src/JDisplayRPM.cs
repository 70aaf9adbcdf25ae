using UnityEngine;

public class JDisplayRPM : MonoBehaviour {
	public JCar car;
	float reading;
	public float factor = 0.0372f;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () 
	{
		// 3000 RPM settles at 111.6 degrees. A stopped motor eases back to 0.
		reading = 0.8f * reading + 0.2f * ((car.MotorRunning) ? car.MotorRPM * factor : 0.0f);
		transform.localRotation = Quaternion.Euler(0f,reading,0f);
	}
}
