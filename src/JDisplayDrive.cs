/*
 * Turns a dial to show the car's drive layout, easing 20% per frame toward Front 0, All 51 and
 * Back 102 degrees with the default factor.
 */
using UnityEngine;

public class JDisplayDrive : MonoBehaviour {
	public JCar car;
	float reading;
	public float factor = 51.0f;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () 
	{
		int drive = 0;
		switch (car.wheelDrive) {
			case JWheelType.Front:
				drive = 0;
				break;
			case JWheelType.Back:
				drive = 2;
				break;
			case JWheelType.All:
				drive = 1;
				break;
		}
		reading = 0.8f * reading + 0.2f * drive * factor;
		transform.localRotation = Quaternion.Euler(reading, 0f,0f);
	}
}
