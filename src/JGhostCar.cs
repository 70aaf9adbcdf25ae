/*
 * Replays a route recorded in JRecordRoute. Activate places the car at the start stamp, or
 * destroys it if that stamp is invalid. Each physics step then applies the next point's pose,
 * velocity, gear and controls, and the car is destroyed once it passes the end stamp.
 */
using UnityEngine;

public class JGhostCar : JCar {
	public JRecordRoute playback;
	public int playbackPos=0;
	public int endPos=0;
	
	public void Activate(int startStamp, int endStamp)
	{
		playbackPos = startStamp;
		endPos = endStamp;
		
		if (playback.IsValid(playbackPos)) {
			JCarPoint history = playback.GetHistory(playbackPos);
			transform.localPosition = history.pos;
			transform.localRotation = history.rot;
			gameObject.SetActiveRecursively(true);
		} else {
			Destroy(gameObject);
		}
	}
	
	
	void FixedUpdate () 
	{
		if (playback == null) {
			return;
		}

		float steer = 0.0f;
		float accel = 0.0f;
		int gear = CurrentGear;
		
		if (playbackPos > endPos) {
			Destroy(gameObject);
			return;
		}
		JCarPoint history = playback.GetHistory(playbackPos++);
		steer = history.steer;
		accel = history.accel;
		gear = history.gear;
		
		transform.localPosition = history.pos;
		transform.localRotation = history.rot;
		rigidbody.velocity = history.vel;
			
		// A gear difference is closed by one shift per physics step.
		if (gear > CurrentGear) {
			ShiftUp();
		} else if (gear < CurrentGear) {
			ShiftDown();
		}
		
		HandleMotor(steer, accel);	
	}
}
