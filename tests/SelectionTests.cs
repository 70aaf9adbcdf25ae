/*
 * Checks truck selection, level selection and world selection. The arrow buttons move between
 * truck 1 and truck 5, and tapping a truck's collider opens the level screen only for truck 1 or a
 * truck whose Car key is set. The level screen pages through twelve cards by buttons or swipes and
 * opens only unlocked levels. It can be left by back, escape or store, and every third visit
 * offers to unlock all levels through billing. World buttons open once LevelsUnlocked reaches
 * their threshold.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
	// A fresh start of the game holds truck 1 in front and no finished level to go on with.
	void StartAtTruck1()
	{
		// Static fields keep values set by earlier tests in the same run, so they are reset before
		// each start.
		SelectCar.clickCount = 0;
		newLevelComplete.cameFromLevelCompeter = false;
		Start();
	}

	static float X(string name)
	{
		return GameObject.Find(name).transform.position.x;
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name).activeInHierarchy;
	}

	static string AllLevelsSku { get { return Find<OBMENOInApps>().allSkus[1]; } }

	[Fact]
	public void ArrowsBringATruckForwardAndAnUnlockedOneOpensTheLevels()
	{
		StartAtTruck1();
		PlayerPrefs.SetInt("Car3", 1);
		Type("load TruckSelection", "tap BTN_NEXT", "tap BTN_NEXT", "wait 3");
		// Two NEXT taps bring truck3 to x = 38 and move truck1 to x = 165.
		Assert.Equal(38, X("truck3"), 3);
		Assert.Equal(165, X("truck1"), 3);
		// No Car2 key is set, so tapping truck 2 stays on this screen.
		Type("tap truck2Collider", "wait 1");
		Assert.Equal("TruckSelection", Scene);
		Type("tap truck3Collider");
		Assert.Equal("Loading", Scene);
		Type("wait 8");
		Assert.Equal("newSelectLevel", Scene);
	}

	[Fact]
	public void ArrowsStopAtTrucks1And5AndTruck1NeedsNoUnlock()
	{
		StartAtTruck1();
		Type("load TruckSelection", "tap BTN_PREV");
		Assert.Equal(0, SelectCar.clickCount);
		for (int i = 0; i < 5; i++)
			Type("tap BTN_NEXT");
		Type("wait 3");
		// Truck 1 is index 0, so five taps stop at index 4, truck 5.
		Assert.Equal(4, SelectCar.clickCount);
		Assert.Equal(38, X("truck5"), 3);
		// Truck 5 is locked on a fresh install, while truck 1 opens without any key.
		Type("tap truck5Collider", "wait 1");
		Assert.Equal("TruckSelection", Scene);
		Type("tap truck1Collider");
		Assert.Equal("Loading", Scene);
	}

	// Coins, paging by the buttons, an unlocked and a locked card.
	[Fact]
	public void LevelCardsOpenUnlockedLevelsOnly()
	{
		Start();
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		PlayerPrefs.SetInt("TotalCoins", 250);
		Type("load newSelectLevel", "wait 2");
		Assert.Equal("250", GameObject.Find("TOTAL_COINS").guiText.text);
		SwipeControl pages = Find<SwipeControl>();
		Type("tap BTN_NEXT", "tap BTN_NEXT", "wait 1");
		// Page index 2 is level 3, which is locked at two unlocked levels, so tapping it stays
		// here.
		Assert.Equal(2, pages.currentValue);
		// A tap at 640, 400 lands on the current page's card.
		Type("tap 640 400", "wait 1");
		Assert.Equal("newSelectLevel", Scene);
		Type("tap BTN_PREV", "wait 1");
		Assert.Equal(1, pages.currentValue);
		Type("tap 640 400");
		Assert.Equal("Loading", Scene);
		Type("wait 8");
		Assert.Equal("Level2", Scene);
		Assert.Equal(2, JControlledCar.currentlevel);
	}

	[Fact]
	public void PagesStopAtLevels1And12AndOnlyASwipeOfMoreThan80PxTurnsThem()
	{
		Start();
		Type("load newSelectLevel", "wait 2", "tap BTN_PREV");
		SwipeControl pages = Find<SwipeControl>();
		Assert.Equal(0, pages.currentValue);
		Assert.False(Shown("BTN_PREV"));
		// A swipe that ends on level 1's card turns no page and starts no level.
		Type("drag 600 400 100 0");
		Assert.Equal(0, pages.currentValue);
		Assert.Equal("newSelectLevel", Scene);
		// A drag of 80 px is not enough; 81 px turns one page.
		Type("drag 200 400 -80 0");
		Assert.Equal(0, pages.currentValue);
		Type("drag 200 400 -81 0");
		Assert.Equal(1, pages.currentValue);
		for (int i = 0; i < 11; i++)
			Type("tap BTN_NEXT");
		// After eleven more NEXT taps the last page, index 11 for level 12, is reached, and a
		// further swipe does not pass it.
		Type("drag 200 400 -100 0");
		Assert.Equal(11, pages.currentValue);
		Assert.False(Shown("BTN_NEXT"));
		Assert.True(Shown("BTN_PREV"));
	}

	[Fact]
	public void BackEscapeAndStoreLeaveTheLevelScreen()
	{
		Start();
		Type("load newSelectLevel", "wait 2", "tap BTN_BACK", "wait 1");
		Assert.Equal("TruckSelection", Scene);
		// Escape works straight after the load, without a wait.
		Type("load newSelectLevel", "key escape");
		Assert.Equal("TruckSelection", Scene);
		Type("load newSelectLevel", "wait 2", "tap BTN_STORE", "wait 1");
		Assert.Equal("Store", Scene);
		Type("wait 2", "tap home", "wait 1");
		Assert.Equal("newSelectLevel", Scene);
	}

	[Fact]
	public void UnlockAllAsksBillingForAllLevels()
	{
		Start();
		Type("load newSelectLevel", "wait 2", "tap TEX_UNLOCK_ALL_LEVELS", "wait 1");
		Assert.True(Logged("billing: purchase " + AllLevelsSku));
		// Only the purchase request is logged; LevelsUnlocked stays 1 because no purchase
		// completes.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void EveryThirdVisitAsksToUnlockAllAndNoDoesNothing()
	{
		Start();
		Type("load newSelectLevel", "load newSelectLevel");
		Assert.Empty(Engine.FindAll<MNPopup>());
		Type("load newSelectLevel", "screen");
		Assert.Contains("popup Unlock All Levels: Do you want to Unlock All LEVELS?", output.ToString());
		// The third visit shows the offer and resets the visit count to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("gSelectionIndex"));
		Type("send WP8Dialog OnCancelDel");
		Assert.Empty(Engine.FindAll<MNPopup>());
		Assert.False(Logged("billing: purchase"));
		Assert.Equal("newSelectLevel", Scene);
	}

	[Fact]
	public void YesAsksBillingAndNothingIsAskedOnceAllLevelsAreOpen()
	{
		Start();
		// A count of 2 makes the next load the third visit.
		PlayerPrefs.SetInt("gSelectionIndex", 2);
		Type("load newSelectLevel", "send WP8Dialog OnOkDel");
		Assert.True(Logged("billing: purchase " + AllLevelsSku));
		Assert.Empty(Engine.FindAll<MNPopup>());
		PlayerPrefs.SetInt("LevelsUnlocked", 12);
		PlayerPrefs.SetInt("gSelectionIndex", 2);
		Type("load newSelectLevel");
		Assert.Empty(Engine.FindAll<MNPopup>());
		// With all 12 levels open no offer shows, but the count is still reset.
		Assert.Equal(0, PlayerPrefs.GetInt("gSelectionIndex"));
	}

	// World 2 opens at 6 unlocked levels, world 3 at 11.
	[Theory]
	[InlineData(2, 6)]
	[InlineData(3, 11)]
	public void WorldsOpenAtTheirUnlockedLevelsAndHomeGoesToTheMenu(int world, int levels)
	{
		Start();
		PlayerPrefs.SetInt("LevelsUnlocked", levels - 1);
		// With one level too few, the world stays locked and tapping it stays on this screen.
		Type("load WorldSelection", "wait 3", "tap world" + world);
		Assert.Equal("WorldSelection", Scene);
		Assert.True(Shown("lock" + world));
		PlayerPrefs.SetInt("LevelsUnlocked", levels);
		Type("load WorldSelection", "wait 3");
		Assert.False(Shown("lock" + world));
		Type("tap world" + world);
		Assert.Equal("newSelectLevel", Scene);
		Type("load WorldSelection", "wait 3", "tap home");
		Assert.Equal("NewMenu", Scene);
	}
}
