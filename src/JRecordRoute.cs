using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Put on a car, it records one JCarPoint a physics step; a point's stamp is its index, which a
/// JGhostCar replays.
/// </summary>
public class JRecordRoute : MonoBehaviour
{
	List<JCarPoint> history = new List<JCarPoint>();
	JCar car;

	void Awake()
	{
		car = GetComponent<JCar>();
	}

	void FixedUpdate()
	{
		JCarPoint point = new JCarPoint();
		point.pos = transform.localPosition;
		point.rot = transform.localRotation;
		point.vel = rigidbody.velocity;
		point.accel = car.CurrentAccel;
		point.steer = car.CurrentSteer;
		point.gear = car.CurrentGear;
		history.Add(point);
	}

	public bool IsValid(int stamp)
	{
		return stamp >= 0 && stamp < history.Count;
	}

	public JCarPoint GetHistory(int stamp)
	{
		return history[stamp];
	}
}
