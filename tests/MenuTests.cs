/*
 * Checks the main menu. First-start coins and PlayerPrefs defaults must be written once, and
 * buttons must lead to their scenes. The ad, rate and more-games actions must be logged while
 * staying on the menu, and background music must play only on the menu and never double up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Reads the coin count from the TOTAL_COINS object's GUIText, as the menu shows it.
	/// </summary>
	static string Coins { get { return GameObject.Find("TOTAL_COINS").guiText.text; } }

	[Fact]
	public void FirstStartCreditsCoinsAndSeedsDefaultsOnce()
	{
		Start();
		Assert.Equal("100", Coins);
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(-1, PlayerPrefs.GetInt(gameEnum.LevelsPurchased));
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.Truck2unlocked));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		// A second start on the same file still shows 100, so the bonus was not paid twice.
		Restart();
		Assert.Equal("100", Coins);

		// Progress made since is kept: no second bonus, no defaults over it.
		PlayerPrefs.SetInt("TotalCoins", 250);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 4);
		PlayerPrefs.SetString(GameEnums.Truck3unlocked, "true");
		Restart();
		Assert.Equal("250", Coins);
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.Truck3unlocked));
	}

	[Fact]
	public void PlayGoesThroughLoadingToTruckSelection()
	{
		Start();
		Type("wait 2", "tap PLAY", "wait 1");
		Assert.Equal("Loading", Scene);
		// PLAY goes through Loading, which reads its target from this static field.
		Assert.Equal("TruckSelection", Loading.levelName);
		Type("wait 8");
		Assert.Equal("TruckSelection", Scene);
	}

	[Theory]
	[InlineData("BTN_STORE", "Store")]
	[InlineData("Settings", "Setting")]
	public void ButtonOpensItsScreen(string button, string scene)
	{
		Start();
		Type("wait 2", "tap " + button, "wait 1");
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void AdsRateUsAndMoreGamesPrintTheirRequestsAndStay()
	{
		Start();
		Assert.True(Logged("ads: request for MENU_page"));
		Type("wait 2", "tap Rateus", "wait 1");
		Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.truckgame"));
		Type("tap Moregames", "wait 1");
		// Single rather than any match, so one tap logs exactly one request.
		Assert.Single(Engine.log, line => line.Contains("ads: more games"));
		Assert.Equal("NewMenu", Scene);
		Assert.False(Logged("No scene named"));
	}

	[Fact]
	public void MusicPlaysOnTheMenuOnlyAndOneCopySurvives()
	{
		Start();
		Type("wait 1");
		BGSoundController music = Find<BGSoundController>();
		Assert.True(music.audio.enabled);
		Type("load Level1", "wait 1");
		Assert.False(music.audio.enabled);
		Type("load NewMenu", "wait 1");
		// Reloading the menu leaves one BGSoundController, and it is the same object as before.
		Assert.Same(music, Engine.FindAll<BGSoundController>().Single());
		Assert.True(music.audio.enabled);
	}
}
