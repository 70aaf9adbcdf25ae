/*
 * Checks the Store screen. Coins and lock icons come from PlayerPrefs, and tapping a lock asks
 * billing. Home and escape return to the menu or level screen the store was opened from, and
 * purchases complete through GoogleIABManager's success event. Store listens to the failure event
 * while its scene runs and must be gone from it after leaving. Locks map to SKUs by index: lock1
 * to SKU 0 for no ads, lock2 to SKU 1 for all levels, and lock3 to SKU 2 for the trucks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	public StoreTests()
	{
		// A fresh start of the game has no page recorded; only the level screen sets one.
		newMenuScript.currentPage = null;
	}

	static bool Shows(string name)
	{
		return GameObject.Find(name).activeInHierarchy;
	}

	static bool StoreHearsFailures()
	{
		// Checks each handler's target, so a Store instance is found among any other subscribers.
		return GoogleIABManager.purchaseFailedEvent != null && GoogleIABManager.purchaseFailedEvent.GetInvocationList().Any(d => d.Target is Store);
	}

	static void Pay(int sku)
	{
		// Raises the success event directly, which needs a subscriber. GameTest clears the event,
		// so the game must have started first.
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = OBMENOInApps.Instance.allSkus[sku] });
	}

	void OpenStoreFromMenu()
	{
		Type("wait 2", "tap BTN_STORE", "wait 1");
		Assert.Equal("Store", Scene);
		Type("wait 2");
	}

	[Fact]
	public void StoreShowsCoinsAndLocksAndALockAsksBillingUnpaid()
	{
		Start();
		PlayerPrefs.SetInt("TotalCoins", 250);
		PlayerPrefs.SetString("NoAds", "true");
		Type("load NewMenu");
		OpenStoreFromMenu();
		Assert.Equal("250", GameObject.Find("TOTAL_COINS").guiText.text);
		Assert.False(Shows("lock1"));
		Assert.True(Shows("lock2") && Shows("lock3"));
		Assert.True(StoreHearsFailures());

		// An unpaid request changes neither the levels, the trucks nor the lock.
		Type("tap lock2", "wait 1");
		Assert.True(Logged("billing: purchase ALL_LEVELS_SKU_PLACEHOLDER"));
		Assert.Equal("Store", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(0, PlayerPrefs.GetInt("Car2"));
		Assert.True(Shows("lock2"));

		Type("tap home", "wait 1");
		Assert.Equal("NewMenu", Scene);
		// Store.OnDisable took its handler away with the scene.
		Assert.False(StoreHearsFailures());
	}

	[Fact]
	public void HomeAndEscapeGoBackToThePageTheStoreCameFrom()
	{
		Start();
		foreach (string back in new[] { "tap home", "key escape" })
		{
			OpenStoreFromMenu();
			Type(back, "wait 1");
			Assert.Equal("NewMenu", Scene);
		}
		foreach (string back in new[] { "tap home", "key escape" })
		{
			Type("load newSelectLevel", "wait 3", "tap BTN_STORE", "wait 1");
			Assert.Equal("Store", Scene);
			Type("wait 2", back, "wait 1");
			Assert.Equal("newSelectLevel", Scene);
		}
	}

	[Fact]
	public void StoreOpenedFromTheMenuAfterTheLevelScreenGoesBackToTheMenu()
	{
		Start();
		// The level screen records its page, yet a store opened later from the menu must still
		// return to the menu.
		Type("load newSelectLevel", "wait 3", "tap BTN_STORE", "wait 1", "wait 2", "tap home", "wait 1");
		Assert.Equal("newSelectLevel", Scene);
		Type("load NewMenu");
		OpenStoreFromMenu();
		Type("key escape", "wait 1");
		Assert.Equal("NewMenu", Scene);
	}

	[Fact]
	public void PaidPurchasesUnlockThroughOBMENOInAppsAndTheStoreHidesTheLocks()
	{
		Start();
		Type("wait 1");
		// Trucks, then levels, then no ads: each lock hides once its own item is paid for.
		bool[] paid = new bool[3];
		foreach (int sku in new[] { 2, 1, 0 })
		{
			Pay(sku);
			paid[sku] = true;
			OpenStoreFromMenu();
			for (int i = 0; i < 3; i++)
				Assert.Equal(!paid[i], Shows("lock" + (i + 1)));
			Type("tap home", "wait 1");
		}
		Assert.True(Logged("Purchased successfully"));
		Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		Assert.Equal(12, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		for (int car = 2; car <= 5; car++)
			Assert.Equal(1, PlayerPrefs.GetInt("Car" + car));
	}

	[Fact]
	public void RemoveAdsAsksBillingAndUnpaidChangesNothing()
	{
		Start();
		Type("wait 2", "tap RemoveAds", "wait 1");
		Assert.True(Logged("billing: purchase NO_ADS_SKU_PLACEHOLDER"));
		// Without a completed purchase the NoAds key is never written.
		Assert.False(PlayerPrefs.HasKey("NoAds"));
		Assert.Equal("NewMenu", Scene);
	}
}
