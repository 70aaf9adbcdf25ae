/*
 * Checks helper libraries the game uses: SA_Singleton finding or creating its instance,
 * SA_IdFactory ids and random strings, WWWTextureLoader reading a local file URL, and the platform
 * message and dialog popups. Popup tests print the screen to find the popup. They then send the
 * answer the native side would send and check that the popup removed itself.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LibraryTests : GameTest
{
	// A 3x2 PNG.
	const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg==";

	class PlacedSingleton : SA_Singleton<PlacedSingleton> { }
	class MadeSingleton : SA_Singleton<MadeSingleton> { }

	// The texture that OnLoad gave, after checking that it was called once.
	Texture2D Load(string url)
	{
		Texture2D texture = null;
		int calls = 0;
		WWWTextureLoader loader = WWWTextureLoader.Create();
		// Counting calls checks that OnLoad fires exactly once, also when the load fails.
		loader.OnLoad += t => { texture = t; calls++; };
		loader.LoadTexture(url);
		Type("wait 0.1");
		Assert.Equal(1, calls);
		return texture;
	}

	// Checks that the popup shows, sends the device's answer, checks that the popup is gone and
	// returns what it completed with.
	MNDialogResult? Answer(MNPopup popup, string answer)
	{
		MNDialogResult? result = null;
		popup.OnComplete += r => result = r;
		Type("screen");
		Assert.Contains("popup " + popup.title + ": " + popup.message, output.ToString());
		Type(answer);
		// Unity's == null is true once the answered popup has been destroyed.
		Assert.True(popup == null);
		return result;
	}

	[Fact]
	public void SingletonFindsItsObjectOrMakesOne()
	{
		PlacedSingleton placed = new GameObject("placed").AddComponent<PlacedSingleton>();
		Assert.Same(placed, PlacedSingleton.Instance);

		MadeSingleton made = MadeSingleton.Instance;
		// With no such object in the scene, Instance makes one named after the type.
		Assert.Equal("MadeSingleton", made.name);
		Assert.Same(made, Find<MadeSingleton>());
		Assert.Same(made, MadeSingleton.Instance);
	}

	[Fact]
	public void IdsCountOnAcrossStartsAndRandomStringsAreEightOfAZ09()
	{
		Start();
		Assert.Equal(1, SA_IdFactory.NextId);
		Assert.Equal(2, SA_IdFactory.NextId);
		// Restart keeps the PlayerPrefs file, and the id count carries on from 2 to 3.
		Restart();
		Assert.Equal(3, SA_IdFactory.NextId);
		for (int i = 0; i < 50; i++)
			Assert.Matches("^[A-Z0-9]{8}$", SA_IdFactory.RandomString);
	}

	[Fact]
	public void TextureLoaderGivesTheFilesTextureOrNull()
	{
		string png = Path.Combine(Path.GetTempPath(), "truckgame-" + Guid.NewGuid().ToString("N") + ".png");
		File.WriteAllBytes(png, Convert.FromBase64String(Png));
		try
		{
			Texture2D texture = Load(new Uri(png).AbsoluteUri);
			Assert.Equal(3, texture.width);
			Assert.Equal(2, texture.height);
		}
		finally
		{
			File.Delete(png);
		}
		// The file is deleted by now, so this load fails and OnLoad gets null.
		Assert.Null(Load(new Uri(png).AbsoluteUri));
	}

	[Fact]
	public void MessagesCompleteWithYesAndRemoveThemselves()
	{
		Assert.Equal(MNDialogResult.YES, Answer(MNAndroidMessage.Create("Android", "Hello"), "send AndroidPopUp onPopUpCallBack 0"));
		Assert.True(Logged("popup (Android): Android: Hello [Ok]"));
		Assert.Equal(MNDialogResult.YES, Answer(MNIOSMessage.Create("iOS", "Hello"), "send IOSPopUp onPopUpCallBack 0"));
		Assert.True(Logged("popup (iOS): iOS: Hello [Ok]"));
		// Unlike the Android and iOS callbacks, the WP8 message callback is sent with no argument.
		Assert.Equal(MNDialogResult.YES, Answer(MNWP8Message.Create("WP8", "Hello"), "send WP8Message onPopUpCallBack"));
	}

	[Theory]
	[InlineData("OnOkDel", MNDialogResult.YES)]
	[InlineData("OnCancelDel", MNDialogResult.NO)]
	public void DialogAnswersThroughMobileNativeDialog(string button, MNDialogResult expected)
	{
		MNDialogResult? handedOn = null;
		// The dialog shows as an MNWP8Dialog, and its result is passed on to MobileNativeDialog's
		// own OnComplete.
		new MobileNativeDialog("Unlock All Levels", "Sure?").OnComplete += r => handedOn = r;
		Assert.Equal(expected, Answer(Find<MNWP8Dialog>(), "send WP8Dialog " + button));
		Assert.Equal(expected, handedOn);
	}
}
