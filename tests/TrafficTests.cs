/*
 * Drives level 2 through triggers, a coin and crashes. Triggers start waypoint cars and show guide
 * arrows. A coin adds to both the saved and the static coin totals. A crash with traffic or a
 * parked car shows the try-again page about seven seconds later, then stops time, and the page's
 * buttons set time running again.
 */
using UnityEngine;
using Xunit;

// Traffic, pickups and crashes on a level.
public class TrafficTests : GameTest
{
	static float Z(string name)
	{
		return GameObject.Find(name).transform.position.z;
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name).activeInHierarchy;
	}

	[Fact]
	public void TriggerStartsItsCarAndArrowsShow()
	{
		Type("load Level2", "wait 3");
		Assert.False(Shown("arw01ToBeHide"));

		Type("enter trigger2", "wait 5");
		// After five seconds car 2 is near z = 50, while car 3, whose trigger was not entered,
		// stays at 40.
		Assert.InRange(Z("straightMovingCars2"), 49f, 51f);
		Assert.Equal(40f, Z("straightMovingCars3"));
		// It stops within its waypoint radius (1 m) of the second waypoint.
		Type("wait 20");
		float end = Z("straightMovingCars2");
		Assert.InRange(end, 78.9f, 80f);
		Type("wait 1");
		Assert.Equal(end, Z("straightMovingCars2"));

		Type("enter trigger7");
		Assert.True(Shown("arw01ToBeHide"));
		Assert.False(Shown("arw02ToBeHide"));
		Type("enter trigger8", "enter trigger9");
		Assert.True(Shown("arw02ToBeHide") && Shown("arw03ToBeHide"));
	}

	[Fact]
	public void CoinAddsOneToNineteenCoinsAndSavesThem()
	{
		// The menu sets the static newMenuScript.TotalCoins from the fresh install's 100.
		Start();
		Type("load Level2", "wait 3", "enter coin");
		Assert.InRange(PlayerPrefs.GetInt("TotalCoins"), 101, 119);
		Assert.Equal(PlayerPrefs.GetInt("TotalCoins"), newMenuScript.TotalCoins);
	}

	[Fact]
	public void TrafficCrashShowsTryAgainThenStopsTimeAndRetryGoesToTruckSelection()
	{
		StartLevel2();
		Type("hit straightMovingCars1");
		float z = Z("straightMovingCars1");
		// The hit car's speed is set to 0 at once, and its z does not change after time stops.
		Assert.Equal(0f, GameObject.Find("straightMovingCars1").GetComponent<wpobstacle>().speed);

		// The page appears between 6.9 and 7.1 s after the hit, and time stops a second after
		// that.
		Type("wait 6.9");
		Assert.False(Shown("tryagainPageNew"));
		Type("wait 0.2");
		Assert.True(Shown("tryagainPageNew"));
		Assert.Equal(1f, Time.timeScale);
		Type("wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(z, Z("straightMovingCars1"));

		Type("tap newTryagainBtn", "wait 1");
		Assert.Equal("TruckSelection", Scene);
		// Leaving the page puts timeScale back to 1.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ParkedCarCrashShowsTryAgainAndHomeGoesToMenu()
	{
		StartLevel2();
		Type("hit parkedCar", "wait 7.1");
		Assert.True(Shown("tryagainPageNew"));
		Type("wait 1");
		Assert.Equal(0f, Time.timeScale);

		Type("tap newTryagainHomeBtn", "wait 1");
		Assert.Equal("NewMenu", Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void OldTryAgainScreenReloadsTheLevelOnlyAfterACrash()
	{
		StartLevel2();
		JControlledCar truck = JControlledCar.mee;
		// Before a crash the old button does nothing, so the same truck object remains.
		Type("tap tryagainBtn", "wait 1");
		Assert.Same(truck, JControlledCar.mee);

		Type("hit straightMovingCars1", "wait 8.2", "tap tryagainBtn", "wait 1");
		Assert.Equal("Level2", Scene);
		// After a crash it reloads Level2, which makes a new truck object.
		Assert.NotSame(truck, JControlledCar.mee);
		Assert.False(Shown("tryagainPageNew"));
		Assert.Equal(1f, Time.timeScale);
	}
}
