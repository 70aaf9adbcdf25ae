using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the player does, on the scene table, with a PlayerPrefs file of
/// its own, and types the player's commands. A script's exception fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "truckgame-" + Guid.NewGuid().ToString("N") + ".prefs");
	protected readonly StringWriter output = new StringWriter();
	protected readonly Player player;

	protected GameTest()
	{
		Engine.Reset(prefs);
		GoogleIABManager.purchaseSucceededEvent = null;
		GoogleIABManager.purchaseFailedEvent = null;
		player = new Player(output);
	}

	// Starts the game, as a fresh install does the first time.
	protected void Start()
	{
		player.Start();
	}

	// Quits and starts the game again on the same PlayerPrefs file.
	protected void Restart()
	{
		Assert.Empty(Engine.errors);
		Engine.Reset(prefs);
		Start();
	}

	// PlayerPrefs as the level-1 tutorial leaves them, so a level shows its start button.
	protected static void TutorialDone()
	{
		PlayerPrefs.SetInt("tutorialIndex", 1);
		PlayerPrefs.SetInt("Tcount", 6);
	}

	// Level 2 up to its start press, as after the tutorial.
	protected void StartLevel2()
	{
		TutorialDone();
		Type("load Level2", "wait 3", "tap start");
	}

	protected void Type(params string[] commands)
	{
		foreach (string command in commands)
			player.Run(command);
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static T Find<T>() where T : Component
	{
		return Engine.FindAll<T>().First();
	}

	protected static bool Logged(string text)
	{
		return Engine.log.Any(line => line.Contains(text));
	}

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.Empty(Engine.errors);
	}
}
