/*
 * Plays levels through to their Destination and checks what finishing leaves behind. It checks the
 * complete or game-win screen, stars shown in order, score, unlocked levels, best times saved as
 * minutes and seconds, coin totals, ad and share log lines, and the screens the buttons open. Each
 * finishing test starts past the tutorial, loads a level by name, taps start, drives for a set
 * number of seconds and hits Destination. It then waits for the result screen's timed reveal
 * before asserting. The last test instead seeds a returning player's PlayerPrefs and checks that
 * achievement keys are set one per frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FinishTests : GameTest
{
	// A player past the level-1 tutorial, so the level shows its start button.
	void StartPastTutorial()
	{
		Start();
		TutorialDone();
	}

	// Drives level N for the given seconds after the start press and runs into Destination.
	void Finish(int level, int seconds)
	{
		// The finish time counts from the start press, so seconds = 70 shows as 01:10 and saves 1
		// minute and 10 seconds.
		Type("load Level" + level, "wait 3", "tap start", "wait " + seconds, "hit Destination");
	}

	static bool[] StarsShown(GameObject[] stars)
	{
		// Uses activeInHierarchy, so a star counts as hidden when it or any parent is inactive.
		return stars.Select(star => star.activeInHierarchy).ToArray();
	}

	[Fact]
	public void FinishingLevel3ScoresUnlocksAndKeepsTheTime()
	{
		StartPastTutorial();
		Finish(3, 70);
		Assert.Equal("NewLevelcomplete", Scene);
		newLevelComplete screen = Find<newLevelComplete>();
		Type("wait 1");
		// Stars appear in order: one is shown 1 s after the screen is found, and all three by 3 s
		// for a 70 s run.
		Assert.Equal(new[] { true, false, false }, StarsShown(screen.stars));
		Type("wait 2");
		Assert.Equal(new[] { true, true, true }, StarsShown(screen.stars));
		Assert.Equal(5000, PlayerPrefs.GetInt(GameEnums.Score));
		// Finishing level 3 opens level 4.
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.bestLevel3Min));
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.bestLevel3Sec));
		Assert.Equal("01:10", screen.bestTime.text);
		Assert.Equal("01:10", screen.yourTime.text);
		int coins = PlayerPrefs.GetInt("TotalCoins");
		// The first start credits 100 coins, and the level adds either 400 or 500 on top.
		Assert.Contains(coins - 100, new[] { 400, 500 });
		Assert.Equal(coins.ToString(), screen.WinCoins.text);
		Assert.True(Logged("ads: request for LEVELCOMPLETE_page"));

		Type("tap Facebook", "wait 1", "tap moreGames", "wait 1");
		Assert.True(Logged("ads: share"));
		Assert.True(Logged("ads: more games"));
		Assert.Equal("NewLevelcomplete", Scene);
		Type("tap nextLevelBtn", "wait 1");
		Assert.Equal("TruckSelection", Scene);
	}

	[Fact]
	public void ASlowerRunKeepsTheBestTime()
	{
		StartPastTutorial();
		Finish(3, 70);
		Type("wait 3", "tap replayBtn", "wait 1");
		Assert.Equal("Loading", Scene);
		Type("wait 8");
		Assert.Equal("Level3", Scene);
		Finish(3, 100);
		Type("wait 3");
		newLevelComplete screen = Find<newLevelComplete>();
		Assert.Equal("01:40", screen.yourTime.text);
		Assert.Equal("01:10", screen.bestTime.text);
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.bestLevel3Sec));
		Type("tap HomeBtn", "wait 1");
		Assert.Equal("NewMenu", Scene);
	}

	[Fact]
	public void StarsAndScoreFollowTheFinishTime()
	{
		StartPastTutorial();
		// Seconds, stars, score: the middle band starts at exactly 90 s.
		int[,] bands = { { 89, 3, 5000 }, { 90, 2, 3000 }, { 91, 2, 3000 }, { 180, 1, 1000 } };
		for (int i = 0; i < bands.GetLength(0); i++)
		{
			int score = PlayerPrefs.GetInt(GameEnums.Score);
			Finish(3, bands[i, 0]);
			Type("wait 3");
			Assert.Equal(bands[i, 1], StarsShown(Find<newLevelComplete>().stars).Count(shown => shown));
			// The score is added to rather than replaced, so each run is measured as the rise from
			// the score before it.
			Assert.Equal(bands[i, 2], PlayerPrefs.GetInt(GameEnums.Score) - score);
		}
	}

	[Fact]
	public void Level12WinsTheGameAndReplays()
	{
		StartPastTutorial();
		Finish(12, 70);
		Type("wait 3");
		Assert.Equal("NewGameWin", Scene);
		newGameWinScript screen = Find<newGameWinScript>();
		Assert.Equal(new[] { true, true, true }, StarsShown(screen.stars));
		Assert.Equal("01:10", screen.bestTime.text);
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.bestLevel12Sec));
		Assert.Equal(5000, PlayerPrefs.GetInt(GameEnums.Score));
		Type("tap replayBtn", "wait 1");
		Assert.Equal("Loading", Scene);
		Type("wait 8");
		Assert.Equal("Level12", Scene);
	}

	[Fact]
	public void AchievementsAreSetOneAFrame()
	{
		// A returning player with 60 coins and 9 levels open.
		PlayerPrefs.SetInt("isFirstTime", 1);
		PlayerPrefs.SetInt("SetPlayerPref", -1);
		PlayerPrefs.SetInt("TotalCoins", 60);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 9);
		Start();
		// Start sets the 30-coin key at once, the 50-coin key one 0.02 s wait later and the
		// level-8 key one wait after that; 60 coins never reaches the 100-coin key.
		Assert.Equal(1, PlayerPrefs.GetInt("CoinsColleted30"));
		Assert.Equal(0, PlayerPrefs.GetInt("CoinsColleted50"));
		Type("wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("CoinsColleted50"));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelUnlock8"));
		Type("wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlock8"));
		Assert.Equal(0, PlayerPrefs.GetInt("CoinsColleted100"));
	}
}
