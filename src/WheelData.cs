using System;
using UnityEngine;

/// <summary>
/// One wheel of a JCar: its collider, and whether it is a front or a back wheel.
/// </summary>
[Serializable]
public class WheelData
{
	public WheelCollider col;
	public JWheelType type;
}
