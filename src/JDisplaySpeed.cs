/*
 * Rotates a needle by speed times factor and rolls odometer drums at 36 degrees per digit.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour {
	public JCar car;
	public Transform[] dials;
	public float factor = 1.2f;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () 
	{
		transform.localRotation = Quaternion.Euler(0f, car.CurrentSpeed * factor,0f);
		
		int distance = (int)car.TotalDistance;
		if (distance < 0)
			distance = 100000000 + distance;
		// The last two digits roll the first drum, and the fraction carries up only past a 9: 1999
		// turns drum one to 9.99 and drum two to 1.99.
		int rem = distance % 100;
		distance = distance / 100;
		for (int i = 0; i < dials.Length; i++) {
			int val = distance % 10;
			float dval = (val + rem * 0.01f) * 36.0f;
			if (val < 9)
				rem = 0;
			distance = distance / 10;
			dials[i].localRotation = Quaternion.Euler(-dval, 0f,0f);
		}
	}
}
