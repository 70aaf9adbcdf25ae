using UnityEngine;

public class JDisplayGearMode : MonoBehaviour {
	public JControlledCar car;
	float reading;
	public float factor = 35.0f;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () 
	{
		// Settles at 0 degrees in automatic and at 35 degrees in manual.
		reading = 0.8f * reading + 0.2f * (car.automatic ? 0 : 1) * factor;
		transform.localRotation = Quaternion.Euler(reading, 0f,0f);
	}
}
