/*
 * Checks the Setting and LevelFail screens. For Setting it checks the pixel insets, alpha and
 * heights of its textures, its reset, mute and home buttons, and mute's choice carried across a
 * restart. For LevelFail it checks the delayed ad request and its more-games, replay and home
 * buttons.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	static GUITexture Texture(string name)
	{
		return GameObject.Find(name).guiTexture;
	}

	[Fact]
	public void SettingLaysOutItsTexturesAndGoesHome()
	{
		Start();
		Type("wait 2", "tap Settings", "wait 1");
		Assert.Equal("Setting", Scene);
		Type("wait 5");
		Assert.Equal(new Rect(0, 0, 1280, 800), Texture("settingsBG").pixelInset);
		// 1280 / 18 is integer division, giving 71.
		Assert.Equal(new Rect(0, 0, 128, 1280 / 18), Texture("home").pixelInset);
		Assert.Equal(1, Texture("settingsBG").color.a, 3);
		Assert.Equal(1, Texture("copyright").color.a, 3);
		Assert.Equal(0.68f, Texture("settingsTitle").transform.position.y, 3);
		Assert.Equal(0.13f, Texture("home").transform.position.y, 3);
		Assert.Equal(0.47f, Texture("twitter").transform.position.y, 3);
		// The bottom row's buttons each have a rect of their own, so reset leaves the sound alone.
		string[] row = { "reset", "mute", "home", "Mgames" };
		for (int i = 1; i < row.Length; i++)
			Assert.True(Texture(row[i - 1]).GetScreenRect().xMax < Texture(row[i]).GetScreenRect().x);
		Type("tap reset");
		// Tapping reset leaves the Sound setting On.
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Type("tap home");
		Assert.Equal("NewMenu", Scene);
	}

	[Fact]
	public void MuteSwitchesSoundAndTheChoiceHoldsAtTheNextStart()
	{
		Start();
		Type("load Setting", "wait 4");
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		// Sound On maps to volume 1 and Off to 0, and the mute texture follows the setting.
		Assert.Equal(1, AudioListener.volume);
		Type("tap mute");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("SoundOff", Texture("mute").texture.name);

		// Restart keeps PlayerPrefs, so Sound stays Off at the next start.
		Restart();
		Type("load Setting", "wait 4");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("SoundOff", Texture("mute").texture.name);
		Type("tap mute");
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("SoundOn", Texture("mute").texture.name);
	}

	[Fact]
	public void LevelFailReplaysTheLevelItCameFromAndShowsTheAdAfterASecond()
	{
		Start();
		Type("load Level4", "wait 1", "load LevelFail", "wait 1.1");
		// The ad request comes between 1.1 and 1.3 s after LevelFail loads.
		Assert.False(Logged("request for LEVELFAIL_page"));
		Type("wait 0.2");
		Assert.True(Logged("request for LEVELFAIL_page"));
		Type("wait 1", "tap mgames");
		Assert.True(Logged("ads: more games"));
		Assert.Equal("LevelFail", Scene);
		Type("tap replay");
		Assert.Equal("Loading", Scene);
		// Replay names the level it came from in upper case, and Loading still reaches the Level4
		// scene.
		Assert.Equal("LEVEL4", Loading.levelName);
		Type("wait 8");
		Assert.Equal("Level4", Scene);
	}

	[Fact]
	public void LevelFailHomeGoesToTheMenu()
	{
		Start();
		Type("load Level4", "wait 1", "load LevelFail", "wait 2", "tap home");
		Assert.Equal("NewMenu", Scene);
	}
}
