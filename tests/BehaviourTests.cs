/*
 * Checks single game scripts by building small objects directly or loading real scenes, feeding
 * commands such as wait, tap, drag, key and load through Type, and reading back transforms, GUI
 * texture colours and insets, screen settings and log lines. Sprite and SwipePad build GUITexture
 * objects without a scene, while the other tests call Start and then load levels. Statics that
 * outlive a test, such as steering.angle and BGSoundController.current, are set to their
 * fresh-start values before the tests that read them.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class BehaviourTests : GameTest
{
	// A shown GUITexture that covers x, y to x+w, y+h pixels, z in front of the lower ones.
	static GameObject Sprite(string name, float x, float y, float w, float h, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(0, 0, z);
		// With zero scale and x, y at 0, a GUITexture's screen rect is just its pixelInset, so the
		// inset is in pixels.
		go.transform.localScale = Vector3.zero;
		go.AddComponent<GUITexture>().pixelInset = new Rect(x, y, w, h);
		return go;
	}

	// The gear, and in front of it the swipe pad (600, 300 to 900, 600) that moves it.
	static GUITexture SwipePad()
	{
		GUITexture gear = Sprite("gear", 0, 0, 128, 128, 0).guiTexture;
		GameObject pad = Sprite("pad", 600, 300, 300, 300, 1);
		// Hidden until its gear is set, which its Awake reads.
		pad.SetActive(false);
		pad.AddComponent<swipe>().gear = gear;
		pad.SetActive(true);
		return gear;
	}

	static float Yaw(string name)
	{
		return GameObject.Find(name).transform.eulerAngles.y;
	}

	[Fact]
	public void AlphaControllerFadesBetweenZeroAndSevenTenths()
	{
		AlphaController blink = Sprite("blink", 0, 0, 10, 10, 0).AddComponent<AlphaController>();
		// Alpha climbs one per second to 0.7, then falls at the same rate: 0.7 at 0.7 s, 0.4 at
		// 1.0 s and 0 at 1.4 s, each checked to two places.
		Type("wait 0.7");
		Assert.Equal(0.7f, blink.guiTexture.color.a, 2);
		Type("wait 0.3");
		Assert.Equal(0.4f, blink.guiTexture.color.a, 2);
		Type("wait 0.4");
		Assert.Equal(0, blink.guiTexture.color.a, 2);
	}

	[Fact]
	public void MenuCarTurnsEighteenDegreesASecond()
	{
		Start();
		float before = Yaw("menuCar");
		Type("wait 1");
		Assert.Equal(18, Yaw("menuCar") - before, 1);
	}

	[Fact]
	public void TruckSelectionCameraSwingsBetweenZeroAndThirty()
	{
		Start();
		Type("load TruckSelection");
		// Starting outside any possible yaw lets the first sample set both; 600 waits of 0.02 s
		// watch 12 seconds of swinging.
		float min = 360, max = -360;
		for (int i = 0; i < 600; i++)
		{
			Type("wait 0.02");
			float y = Yaw("Main Camera");
			min = Mathf.Min(min, y);
			max = Mathf.Max(max, y);
		}
		Assert.Equal(0, min, 0);
		Assert.Equal(30, max, 0);
	}

	[Fact]
	public void MenuButtonSwitchesBetweenWindowAndFullScreen()
	{
		Start();
		Type("tap 33 772");
		Assert.False(Screen.fullScreen);
		Assert.Equal(640, Screen.width);
		// The button stays 16 px under the top of the now 480 px high window.
		Type("tap 33 452");
		Assert.True(Screen.fullScreen);
		Assert.Equal(1280, Screen.width);
	}

	[Fact]
	public void SwipeMovesTheGear()
	{
		GUITexture gear = SwipePad();
		// Dragging up 100 px puts the inset at y 128; dragging down 100 px then ends at -128/1.5,
		// about -85.333.
		Type("drag 700 400 0 100", "wait 0.1");
		Assert.Equal(new Rect(0, 128, 128, 128), gear.pixelInset);
		Type("drag 700 500 0 -100", "wait 0.1");
		Assert.Equal(-128 / 1.5f, gear.pixelInset.y, 3);
	}

	[Fact]
	public void SwipeSidewaysHoldsTheGearUntilSwipedBack()
	{
		GUITexture gear = SwipePad();
		Type("drag 700 400 100 0", "wait 0.1");
		Assert.Equal(128, gear.pixelInset.x);
		Type("drag 700 400 0 100", "wait 0.1");
		Assert.Equal(128, gear.pixelInset.x);
		Type("drag 800 400 -100 0", "drag 700 400 0 100", "wait 0.1");
		Assert.Equal(new Rect(0, 128, 128, 128), gear.pixelInset);
	}

	[Fact]
	public void SteeringWheelTurnsWithADragAndSpringsBack()
	{
		// A fresh start holds the wheel straight.
		steering.angle = 0;
		GameObject wheel = new GameObject("wheel");
		wheel.transform.localPosition = new Vector3(200, 600, 0);
		wheel.AddComponent<steering>();
		Type("drag 200 240 40 0");
		// The prefix "value of angle" is 14 characters long, so Substring(14) leaves just the
		// logged number.
		string turned = Engine.log.Last(line => line.StartsWith("value of angle")).Substring(14);
		Assert.Equal(45, float.Parse(turned, CultureInfo.InvariantCulture), 1);
		// After the drag the static angle is back at 0.1 rather than the logged 45.
		Assert.Equal(0.1f, steering.angle);
	}

	[Fact]
	public void WheelSitsUnderItsColliderAndSpinsWithRpm()
	{
		Start();
		Type("load Level2", "wait 1");
		wheelalign wheel = GameObject.Find("wheel0").GetComponent<wheelalign>();
		WheelCollider col = wheel.corresponding;
		Assert.Equal(col.transform.position.y - col.suspensionDistance, wheel.transform.position.y, 3);
		Assert.Equal(col.transform.position.x, wheel.transform.position.x, 3);
		// 5 rpm is 5 × 360 / 60 = 30 degrees a second, so one second turns the wheel 30 degrees
		// about x.
		col.rpm = 5;
		Type("wait 1");
		Assert.Equal(30, wheel.transform.eulerAngles.x, 0);
	}

	[Fact]
	public void KeyRRightsTheTruckAndLiftsIt()
	{
		Start();
		Type("load Level2", "wait 1");
		Transform truck = JControlledCar.mee.transform;
		truck.localRotation = Quaternion.Euler(30, 90, 170);
		truck.rigidbody.velocity = new Vector3(3, -2, 5);
		Vector3 at = truck.localPosition;
		Type("key r");
		// Righting keeps the yaw of 90, zeroes pitch and roll, raises the truck by 1 and stops it.
		Vector3 upright = truck.localEulerAngles;
		Assert.Equal(0, upright.x, 2);
		Assert.Equal(90, upright.y, 2);
		Assert.Equal(0, upright.z, 2);
		Assert.Equal(at.y + 1, truck.localPosition.y, 3);
		Assert.Equal(Vector3.zero, truck.rigidbody.velocity);
	}

	[Fact]
	public void MusicIsOneObjectAcrossLoads()
	{
		// A fresh start has no music object yet.
		BGSoundController.current = null;
		Start();
		BGSoundController music = BGSoundController.current;
		Type("tap PLAY", "wait 10", "load Menu");
		Assert.Equal("NewMenu", Scene);
		// Single throws unless exactly one BGSoundController exists, so a second copy made by a
		// load fails the test.
		Assert.Same(music, Engine.FindAll<BGSoundController>().Single());
		Assert.Same(music, BGSoundController.current);
	}
}
