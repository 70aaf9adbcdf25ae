using UnityEngine;

/// <summary>
/// The on-screen pedals. The "controls" object holds them and stays hidden until the start press
/// shows it; accelG and deAccelG are true while a touch holds the "accelerator" or the "brake".
/// It also runs the accelerator and brake steps of the level-1 tutorial.
/// </summary>
public class multitouch : MonoBehaviour
{
	public static GameObject controls;
	public static bool accelG;
	public static bool deAccelG;
	// The steering wheel; false steers by tilt.
	public static bool isSteeringControl = true;

	GUITexture accelerator;
	GUITexture brake;

	void Awake()
	{
		controls = GameObject.Find("controls");
		controls.SetActive(false);
		accelerator = GameObject.Find("accelerator").guiTexture;
		brake = GameObject.Find("brake").guiTexture;
		accelG = false;
		deAccelG = false;
	}

	void Update()
	{
		bool accel = false;
		bool deAccel = false;
		if (controls.activeInHierarchy)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					continue;
				// In the tutorial the accelerator works from Tcount 1 and the brake from Tcount 3.
				if (accelerator.HitTest(touch.position) && (JControlledCar.mee.IsTutorialComplete() || PlayerPrefs.GetInt("Tcount") >= 1))
					accel = true;
				if (brake.HitTest(touch.position) && (JControlledCar.mee.IsTutorialComplete() || PlayerPrefs.GetInt("Tcount") >= 3))
					deAccel = true;
			}
		}

		// A press at tutorial step 2 saves Tcount 2 and moves to step 3, which lets the wheel work.
		if (accel && JControlledCar.mee.tCount == 2)
		{
			PlayerPrefs.SetInt("Tcount", 2);
			JControlledCar.mee.tCount = 3;
			JControlledCar.mee.SetToAnimation(JControlledCar.mee.tCount);
		}
		// A brake press at step 4 saves Tcount 4, which lets the gear swipe down work.
		if (deAccel && JControlledCar.mee.tCount == 4)
		{
			PlayerPrefs.SetInt("Tcount", 4);
			JControlledCar.mee.tCount = 5;
			JControlledCar.mee.SetToAnimation(JControlledCar.mee.tCount);
		}
		accelG = accel;
		deAccelG = deAccel;
	}
}
