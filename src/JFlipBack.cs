using UnityEngine;

public class JFlipBack : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Key "r" stops the truck, levels pitch and roll, and keeps the heading (nudged 5 degrees
		// by the Horizontal axis, held in 0 to 360). It then lifts the truck one unit so it drops
		// back onto its wheels.
		if (Input.GetKeyDown("r")) {
			rigidbody.velocity = new Vector3(0,0,0);
			Vector3 ea = transform.localRotation.eulerAngles;
			ea.x=0.0f;
			ea.y=Mathf.Repeat(ea.y + Input.GetAxis("Horizontal")*5f,360);
			ea.z=0.0f;
			transform.localRotation = Quaternion.Euler(ea);
			transform.localPosition += Vector3.up;
				
		}
	}
}
