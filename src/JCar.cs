using UnityEngine;

/// <summary>
/// Base of the player's truck and the ghost. It drives the wheel colliders through a gearbox whose
/// gear 0 is the reverse gear, and reports the motor's RPM, the speed and the distance covered.
/// </summary>
public class JCar : MonoBehaviour
{
	public WheelData[] wheels;
	// The driven wheels.
	public JWheelType wheelDrive = JWheelType.Back;
	// One ratio a gear; gear 0 is reverse, so its ratio is negative.
	public float[] gearRatios = { -3.2f, 3.2f, 2.1f, 1.5f, 1.1f, 0.85f };
	public float maxTorque = 400.0f;
	public float maxSteerAngle = 30.0f;
	public float idleRPM = 800.0f;
	// While null or shown, JControlledCar steers by tilt when the wheel is off.
	public GameObject checkForActive;

	int currentGear = 1;
	float totalDistance;

	public int CurrentGear { get { return currentGear; } }
	// The steer and accel of the last HandleMotor, which JRecordRoute records.
	public float CurrentSteer { get; private set; }
	public float CurrentAccel { get; private set; }
	public bool MotorRunning { get { return !rigidbody.isKinematic; } }
	// km/h.
	public float CurrentSpeed { get { return rigidbody.velocity.magnitude * 3.6f; } }
	public float TotalDistance { get { return totalDistance; } }

	// The driven wheels' RPM through the current gear, never under idle.
	public float MotorRPM
	{
		get
		{
			float rpm = 0.0f;
			int driven = 0;
			foreach (WheelData wd in wheels)
			{
				if ((wd.type & wheelDrive) != 0)
				{
					rpm += Mathf.Abs(wd.col.rpm);
					driven++;
				}
			}
			if (driven > 0)
				rpm = rpm / driven * Mathf.Abs(gearRatios[currentGear]);
			return Mathf.Max(rpm, idleRPM);
		}
	}

	public void ShiftUp()
	{
		if (currentGear < gearRatios.Length - 1)
			currentGear++;
	}

	public void ShiftDown()
	{
		if (currentGear > 0)
			currentGear--;
	}

	/// <summary>
	/// The front wheels turn with steer, and the driven wheels get accel, with its sign, as motor
	/// torque through the current gear's ratio. Called once a physics step.
	/// </summary>
	public void HandleMotor(float steer, float accel)
	{
		CurrentSteer = steer;
		CurrentAccel = accel;
		foreach (WheelData wd in wheels)
		{
			if ((wd.type & JWheelType.Front) != 0)
				wd.col.steerAngle = steer * maxSteerAngle;
			if ((wd.type & wheelDrive) != 0)
				wd.col.motorTorque = accel * maxTorque * gearRatios[currentGear];
		}
		totalDistance += rigidbody.velocity.magnitude * Time.fixedDeltaTime;
	}
}
