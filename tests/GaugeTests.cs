/*
 * Loads level 2 past the tutorial and checks two things. First, the dashboard needles, odometer
 * dials, gear, gear-mode and drive indicators must turn to set angles. Second, a ghost car must
 * replay the positions JRecordRoute recorded, frame by frame, and then remove itself. The gauge
 * test fixes wheel rpm and truck velocity by hand, shifts with keys, then compares each
 * transform's forward direction. The ghost tests build an inactive ghost that points at the
 * level's recorder and let Activate run it.
 */
using UnityEngine;
using Xunit;

// The gauges and the ghost on the level's truck.
public class GaugeTests : GameTest
{
	// Within about 0.06 degrees.
	static void AssertTurned(Quaternion expected, Transform needle)
	{
		// Only the forward direction is compared, so a turn about that axis would pass. Angles
		// that differ by a whole turn, such as -358.2 and 1.8, compare equal.
		Assert.True(Vector3.Distance(expected * Vector3.forward, needle.localRotation * Vector3.forward) < 0.001f,
			needle.name + " at " + needle.localRotation.eulerAngles);
	}

	[Fact]
	public void NeedlesAndOdometerSettleOnTheTruck()
	{
		TutorialDone();
		Type("load Level2");
		JControlledCar car = JControlledCar.mee;
		foreach (WheelData wd in car.wheels)
			wd.col.rpm = 2000;
		// The motor runs only from the start press.
		Type("wait 3");
		AssertTurned(Quaternion.identity, Find<JDisplayRPM>().transform);

		// Manual gearbox, third gear, all-wheel drive.
		Type("tap start", "key g", "key page up", "key page up", "key t", "key t");
		car.rigidbody.velocity = new Vector3(0, 0, 25);

		// 90 km/h; 2000 wheel rpm through gear 3's ratio 1.5 is 3000 RPM; 3991 steps of 0.5 m.
		Type("wait 79.82");
		JDisplaySpeed speed = Find<JDisplaySpeed>();
		AssertTurned(Quaternion.Euler(0, 108, 0), speed.transform);
		AssertTurned(Quaternion.Euler(-358.2f, 0, 0), speed.dials[0]);
		AssertTurned(Quaternion.Euler(-70.2f, 0, 0), speed.dials[1]);
		AssertTurned(Quaternion.identity, speed.dials[2]);
		AssertTurned(Quaternion.Euler(0, 111.6f, 0), Find<JDisplayRPM>().transform);
		AssertTurned(Quaternion.Euler(-108, 0, 0), Find<JDisplayGear>().transform);
		AssertTurned(Quaternion.Euler(35, 0, 0), Find<JDisplayGearMode>().transform);
		AssertTurned(Quaternion.Euler(51, 0, 0), Find<JDisplayDrive>().transform);
	}

	// A hidden ghost, as one waits before Activate shows it.
	static JGhostCar Ghost(JRecordRoute playback)
	{
		GameObject go = new GameObject("ghost");
		go.SetActive(false);
		go.AddComponent<Rigidbody>();
		JGhostCar ghost = go.AddComponent<JGhostCar>();
		ghost.playback = playback;
		return ghost;
	}

	[Fact]
	public void GhostReplaysARecordedRouteThenGoes()
	{
		StartLevel2();
		JRecordRoute route = Find<JRecordRoute>();
		Transform truck = JControlledCar.mee.transform;
		Type("hold accelerator");
		for (int z = 1; z <= 5; z++)
		{
			truck.position = new Vector3(0, 0, z);
			Type("wait 0.02");
		}
		Type("release");
		int first = 0;
		// The recorder may hold stamps from before the first move, so the replay starts at the
		// stamp recorded at z = 1.
		while (route.GetHistory(first).pos.z != 1)
			first++;
		Assert.NotEqual(0f, route.GetHistory(first).accel);

		JGhostCar ghost = Ghost(route);
		// Stamps first to first + 4 are the five moves, one per 0.02 s wait.
		ghost.Activate(first, first + 4);
		for (int z = 1; z <= 5; z++)
		{
			Type("wait 0.02");
			Assert.Equal(new Vector3(0, 0, z), ghost.transform.position);
		}
		Type("wait 0.02");
		// Unity's == null is true once the ghost's object is destroyed, here one wait after its
		// last stamp.
		Assert.True(ghost == null);
	}

	[Fact]
	public void GhostWithAnInvalidStartStampGoesAtOnce()
	{
		StartLevel2();
		JRecordRoute route = Find<JRecordRoute>();
		JGhostCar before = Ghost(route), after = Ghost(route);
		before.Activate(-1, 3);
		after.Activate(1000000, 1000003);
		Type("wait 0.02");
		Assert.True(before == null && after == null);
	}
}
