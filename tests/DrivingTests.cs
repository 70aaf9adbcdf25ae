/*
 * Plays whole levels through scripted input and checks the truck, tutorial, pause and light
 * scripts by reading wheel colliders, shown objects, statics, PlayerPrefs and drawn GUI lines.
 * FreshStatics puts the game's statics back before the tests that depend on them, and tests that
 * expect no help panels call TutorialDone before loading. Most tests load a level, wait a few
 * seconds, tap start, then alternate input with short waits before asserting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	// A fresh start of the game holds these statics; earlier tests may have changed them.
	static void FreshStatics()
	{
		JControlledCar.started = false;
		JControlledCar.currentlevel = 0;
		newsmoothfollow.helpIndex = 0;
		LevelController.isPause = false;
	}

	// Enters level 1 from its card on the level screen, and waits out the Loading screen.
	void EnterLevel1()
	{
		Type("load newSelectLevel", "wait 1", "tap 640 400", "wait 8");
		Assert.Equal("Level1", Scene);
	}

	static bool Shown(string name)
	{
		// Find also returns hidden objects in this engine, so a hidden panel reads false here
		// instead of failing the lookup.
		return GameObject.Find(name).activeInHierarchy;
	}

	static string[] HelpShown()
	{
		// Keeps the panels in order; comparing with a one-element array checks that exactly that
		// step, and no other, is shown.
		return new[] { "Help01", "Help02", "Help03", "Help04", "Help05", "Help06" }.Where(Shown).ToArray();
	}

	[Fact]
	public void PlayingDrivesTheTruck()
	{
		FreshStatics();
		Start();
		TutorialDone();
		Type("load Level2", "wait 3");
		Assert.True(Shown("start"));
		JControlledCar car = JControlledCar.mee;
		// Index 0 is used as a front wheel and index 2 as a back one.
		WheelCollider front = car.wheels[0].col, back = car.wheels[2].col;

		Type("tap start", "hold accelerator", "wait 0.1");
		float forward = back.motorTorque;
		Assert.NotEqual(0, forward);
		// Back-wheel drive is the default, so only the back collider gets torque.
		Assert.Equal(0, front.motorTorque);
		Type("release", "drag 220 200 60 0");
		Assert.NotEqual(0, front.steerAngle);
		Assert.Equal(0, back.steerAngle);

		// Braking lights both red lights and sets the body's drag to 5; releasing turns the lights
		// off again.
		Type("hold brake", "wait 0.1");
		Assert.True(car.lRedLight.renderer.enabled && car.rRedLight.renderer.enabled);
		Assert.Equal(5, car.rigidbody.drag);
		Type("release", "wait 0.1");
		Assert.False(car.lRedLight.renderer.enabled || car.rRedLight.renderer.enabled);

		// A downward swipe on the gear sets reverse, so the torque now has the opposite sign and
		// the product is negative.
		Type("drag gearset 0 -50", "hold accelerator", "wait 0.1");
		Assert.True(changetexture.swipegear);
		Assert.True(back.motorTorque * forward < 0);
		Type("release");

		// Key t moves the drive from Back to Front, key g leaves automatic, and page up raises the
		// gear by one.
		Type("key t", "key g");
		Assert.Equal(JWheelType.Front, car.wheelDrive);
		Assert.False(car.automatic);
		int gear = car.CurrentGear;
		Type("key page up");
		Assert.Equal(gear + 1, car.CurrentGear);
		// In a manual forward gear the accelerator drives as it does in automatic.
		Type("drag gearset 0 50", "hold accelerator", "wait 0.1");
		Assert.True(front.motorTorque * forward > 0);
		// Page down restores the gear; one tap on the camera button from view 3 gives view 4, and
		// the two taps below pass through 2 back to 3.
		Type("release", "key page down", "tap 60 770");
		Assert.Equal(gear, car.CurrentGear);
		Assert.Equal(4, JControlledCar.camview);
		// Leaving view 2 after the tutorial leaves the wheel working.
		Type("tap 60 770", "tap 60 770", "drag 220 200 60 0");
		Assert.Equal(3, JControlledCar.camview);
		Assert.True(Mathf.Abs(steerworking.wheelAngle) > 10);

		Type("wait 2");
		int seconds = newsmoothfollow.roundedRestSeconds;
		Assert.True(seconds >= 2);
		// Rest time is drawn as minutes and two-digit seconds, so 5 seconds left gives a label
		// starting "Label '00:05'".
		Assert.Contains(Engine.drawn, d => d.StartsWith(string.Format("Label '00:{0:00}'", seconds)));

		// Pausing sets timeScale to 0 and holds the rest seconds; Escape resumes at timeScale 1
		// and hides the pause screen.
		Type("tap pause", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PauseScreen"));
		Assert.Equal(seconds, newsmoothfollow.roundedRestSeconds);
		Type("key escape", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseScreen"));
		Assert.True(newsmoothfollow.roundedRestSeconds > seconds);
	}

	[Fact]
	public void TruckLightsOnOnlyOnLevelsThreeAndFour()
	{
		Start();
		foreach (int level in new[] { 2, 3, 4, 5 })
		{
			Type("load Level" + level);
			// Each level loads fresh, and the lights must be shown for levels 3 and 4 and hidden
			// for 2 and 5.
			Assert.Equal(level == 3 || level == 4, Shown("TruckLights"));
		}
	}

	[Fact]
	public void TutorialLeadsThroughEachControl()
	{
		FreshStatics();
		Start();
		Type("load Level1", "wait 3");
		Assert.Equal(new[] { "Help01" }, HelpShown());
		Assert.False(Shown("start"));

		// The camera button (OnGUI, top left): views 3, 4, 2, then 3 ends step 1.
		Type("tap 60 770", "tap 60 770", "tap 60 770");
		Assert.Equal(new[] { "Help02" }, HelpShown());
		// Each control in its turn advances the help by one panel.
		Type("hold accelerator", "release");
		Assert.Equal(new[] { "Help03" }, HelpShown());
		Type("drag 220 200 60 0");
		Assert.Equal(new[] { "Help04" }, HelpShown());
		Type("hold brake", "release");
		Assert.Equal(new[] { "Help05" }, HelpShown());
		Type("drag gearset 0 -50");
		Assert.Equal(new[] { "Help06" }, HelpShown());
		Type("drag gearset 0 50", "wait 1");
		Assert.Empty(HelpShown());
		// Finishing the last step stores tutorialIndex 1 and shows the start button.
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialIndex"));
		Assert.True(Shown("start"));
	}

	[Fact]
	public void LaterLevel1ShowsStartInstructionsAndHelpPopup()
	{
		FreshStatics();
		Start();
		TutorialDone();
		EnterLevel1();
		Type("wait 3");
		Assert.True(Shown("start"));
		Assert.True(Shown("instructionsPG"));
		Assert.Empty(HelpShown());

		Type("tap start", "wait 1");
		Assert.False(Shown("instructionsPG"));
		Assert.False(Shown("helpPop"));
		// helpPop shows between one and two seconds after start and goes once tapped.
		Type("wait 1");
		Assert.True(Shown("helpPop"));
		Type("tap helpPop", "wait 0.1");
		Assert.False(Shown("helpPop"));
	}

	[Fact]
	public void DriveKeyCyclesWhichWheelsGetTorque()
	{
		FreshStatics();
		Start();
		TutorialDone();
		Type("load Level2", "wait 3", "tap start", "hold accelerator", "wait 0.1");
		JControlledCar car = JControlledCar.mee;
		WheelCollider front = car.wheels[0].col, back = car.wheels[2].col;
		Assert.Equal(JWheelType.Back, car.wheelDrive);
		// Front, All, then Back again; a wheel no longer driven loses its torque.
		Type("key t", "wait 0.1");
		Assert.True(front.motorTorque != 0 && back.motorTorque == 0);
		Type("key t", "wait 0.1");
		Assert.True(front.motorTorque != 0 && back.motorTorque != 0);
		Type("key t", "wait 0.1");
		Assert.True(front.motorTorque == 0 && back.motorTorque != 0);
	}

	[Fact]
	public void PauseWaitsForStartAndResumeBringsSoundBack()
	{
		FreshStatics();
		Start();
		TutorialDone();
		// Before the start press neither the pause button nor Escape pauses.
		Type("load Level2", "wait 3", "tap pause", "key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseScreen"));

		Type("tap start", "key escape");
		Assert.Equal(0, Time.timeScale);
		// Pausing also mutes the listener.
		Assert.Equal(0, AudioListener.volume);
		// With sound on (LevelController.isPause false) resuming brings it back.
		Type("key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void TutorialIgnoresControlsBeforeTheirStep()
	{
		FreshStatics();
		Start();
		EnterLevel1();
		JControlledCar car = JControlledCar.mee;
		Type("wait 3", "hold accelerator", "wait 0.1", "release", "hold brake", "wait 0.1", "release", "drag 220 200 60 0", "drag gearset 0 -50");
		Assert.Equal(new[] { "Help01" }, HelpShown());
		// Before step 1 is done the accelerator gives no torque and the gear swipe is ignored.
		Assert.Equal(0, car.wheels[2].col.motorTorque);
		Assert.False(changetexture.swipegear);

		// At step 2 the brake, wheel, gear and camera button wait their turn.
		Type("tap 60 770", "tap 60 770", "tap 60 770", "hold brake", "wait 0.1", "release", "drag 220 200 60 0", "drag gearset 0 -50", "tap 60 770");
		Assert.Equal(new[] { "Help02" }, HelpShown());
		// The fourth camera tap is ignored at step 2, so the view stays at 3; the brake is ignored
		// too, so the drag is not 5.
		Assert.Equal(3, JControlledCar.camview);
		Assert.NotEqual(5, car.rigidbody.drag);
		Assert.False(changetexture.swipegear);
	}
}
