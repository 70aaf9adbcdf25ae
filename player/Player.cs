// The start's command interpreter: it takes the player's taps and keys as typed commands and runs
// the frames they need. A PLACE is an object's NAME (the middle of its screen rect) or X Y in
// screen pixels from the bottom left.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Turns typed commands into frames: each command builds the touches for one or more Engine.Frame
/// calls, and the touch from "hold" is remembered between commands.
/// </summary>
public class Player
{
	/// <summary>
	/// Run prints this for any first word it does not know, so "help" works only by falling through
	/// to the default case.
	/// </summary>
	public const string Help = @"commands:
  tap PLACE            a touch, lifted a frame later
  hold PLACE           a touch held down (the pedals), until release
  release              lifts the held touch
  drag PLACE DX DY     a touch that starts at PLACE and moves DX DY pixels
  key KEY              a key press: escape, page up, page down, g, t, r
  wait SECONDS         lets the game run
  hit NAME             the truck runs into NAME
  enter NAME           the truck's trigger collider enters NAME
  send NAME METHOD [ARG]  a native plug-in's message to NAME
  load SCENE           loads a scene
  scene | prefs | screen  what is loaded, saved, shown
  quit
PLACE is an object's NAME or X Y, in pixels from the bottom left of the 1280x800 screen.";

	readonly TextWriter output;
	/// <summary>
	/// Position of the touch from "hold", id 0. While set, every frame that Touches builds carries
	/// it as Stationary, and tap and drag use id 1 so the two touches stay apart.
	/// </summary>
	Vector2? held;

	/// <summary>
	/// Scenes are registered here, before Start's "load NewMenu" needs them, and Engine writes to
	/// the same output as the commands.
	/// </summary>
	public Player(TextWriter output)
	{
		this.output = output;
		Engine.output = output;
		Scenes.Register();
	}

	public void Start()
	{
		Run("load NewMenu");
	}

	/// <summary>
	/// The held touch comes first, then the given ones. With nothing held and nothing given, the
	/// frame has no touches.
	/// </summary>
	Touch[] Touches(params Touch[] more)
	{
		List<Touch> touches = new List<Touch>();
		if (held.HasValue)
			touches.Add(new Touch(0, held.Value, TouchPhase.Stationary));
		touches.AddRange(more);
		return touches.ToArray();
	}

	/// <summary>
	/// Runs seconds / FrameTime frames, rounded to the nearest whole count. A wait under half a
	/// frame, or a negative one, runs none.
	/// </summary>
	void Frames(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--)
			Engine.Frame(Touches());
	}

	/// <summary>
	/// Throws FormatException on text that is not a number, which Run catches and reports.
	/// </summary>
	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// NumberStyles.Float accepts a sign, a decimal point and an exponent; the invariant culture
	/// makes "." the decimal point.
	/// </summary>
	static bool IsNumber(string s)
	{
		float f;
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}

	// X Y, or the middle of the named object's GUITexture; an object without one is seen by the
	// stand-in camera at its x and y.
	static Vector2 Place(string[] words, int from, int count)
	{
		// Only exactly two numeric words are a coordinate: "tap 100 200" gives (100, 200), while
		// "tap truck1Collider" or a three-word name goes to the lookup. A null from the lookup
		// throws NullReferenceException at the member access, and Run reports it.
		if (count == 2 && IsNumber(words[from]) && IsNumber(words[from + 1]))
			return new Vector2(Number(words[from]), Number(words[from + 1]));
		GameObject go = GameObject.Find(string.Join(" ", words, from, count));
		if (go.guiTexture != null)
			return go.guiTexture.GetScreenRect().center;
		// The Vector3 converts to a Vector2 by dropping z.
		return go.transform.position;
	}

	static Collider ColliderOf(string name)
	{
		Collider c = GameObject.Find(name).GetComponent<Collider>();
		if (c == null)
			throw new ArgumentException(name + " has no collider");
		return c;
	}

	// Runs one command; false once the player quits.
	public bool Run(string line)
	{
		// A null separator splits on any whitespace, and the empty entries that runs of spaces
		// leave are dropped.
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return true;
		// Everything after the command, joined by single spaces, so names with spaces reach
		// GameObject.Find intact.
		string rest = string.Join(" ", words, 1, words.Length - 1);
		try
		{
			switch (words[0])
			{
			case "tap":
				{
					Vector2 p = Place(words, 1, words.Length - 1);
					// Id 1 while a touch is held, so the tap does not reuse the held touch's id 0.
					int id = held.HasValue ? 1 : 0;
					// A tap takes two frames: Began in the first, Ended in the second, at the same
					// point.
					Engine.Frame(Touches(new Touch(id, p, TouchPhase.Began)));
					Engine.Frame(Touches(new Touch(id, p, TouchPhase.Ended)));
					break;
				}
			case "hold":
				{
					Vector2 p = Place(words, 1, words.Length - 1);
					// Only the new touch is sent. held is then replaced, so a second hold moves
					// the held point without ending the first.
					Engine.Frame(new Touch[] { new Touch(0, p, TouchPhase.Began) });
					held = p;
					break;
				}
			case "release":
				if (held.HasValue)
				{
					Vector2 p = held.Value;
					// The Ended frame carries this one touch, and held is already clear for the
					// frames after it.
					held = null;
					Engine.Frame(new Touch[] { new Touch(0, p, TouchPhase.Ended) });
				}
				break;
			case "drag":
				{
					// The place is every word between the command and the last two. "drag wheel 50
					// 0" uses "wheel" as the place and (50, 0) as the offset.
					Vector2 p = Place(words, 1, words.Length - 3), d = new Vector2(Number(words[words.Length - 2]), Number(words[words.Length - 1]));
					int id = held.HasValue ? 1 : 0;
					Engine.Frame(Touches(new Touch(id, p, TouchPhase.Began)));
					// Five Moved frames at fifths of the offset. With d = (50, 0), x grows by 10,
					// 20, 30, 40, 50; the Ended frame then lands on p + d, seven frames in all.
					for (int i = 1; i <= 5; i++)
						Engine.Frame(Touches(new Touch(id, p + d * (i / 5f), TouchPhase.Moved)));
					Engine.Frame(Touches(new Touch(id, p + d, TouchPhase.Ended)));
					break;
				}
			case "key":
				// The key name, lowercased, goes in as Frame's second argument together with the
				// current touches.
				Engine.Frame(Touches(), rest.ToLowerInvariant());
				break;
			case "wait":
				Frames(Number(rest));
				break;
			case "hit":
				// Both sides are told. The truck gets a Collision carrying NAME's collider, and
				// NAME gets one carrying the truck's collider. Then one frame runs.
				JControlledCar.mee.SendMessage("OnCollisionEnter", new Collision(ColliderOf(rest)));
				GameObject.Find(rest).SendMessage("OnCollisionEnter", new Collision(JControlledCar.mee.GetComponent<Collider>()));
				Engine.Frame(Touches());
				break;
			case "enter":
				// NAME receives the truck's "COLLIDER" trigger child, the truck receives NAME's
				// collider, and one frame follows.
				GameObject.Find(rest).SendMessage("OnTriggerEnter", ColliderOf("COLLIDER"));
				JControlledCar.mee.SendMessage("OnTriggerEnter", ColliderOf(rest));
				Engine.Frame(Touches());
				break;
			case "send":
				// The target is the single word words[1] and the method is words[2]; any further
				// words become one string argument, otherwise null. Fewer than three words throw
				// IndexOutOfRangeException.
				GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null);
				Engine.Frame(Touches());
				break;
			case "load":
				// Two frames follow the load, which lets the new scene's scripts run before the
				// next command.
				Application.LoadLevel(rest);
				Engine.Frame(Touches());
				Engine.Frame(Touches());
				break;
			case "scene":
				output.WriteLine(Application.loadedLevelName);
				break;
			case "prefs":
				foreach (string pref in Engine.Prefs())
					output.WriteLine(pref);
				break;
			case "screen":
				PrintScreen();
				break;
			case "quit":
				// The only path that returns false and ends Program's loop.
				return false;
			default:
				output.WriteLine(Help);
				break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
		{
			output.WriteLine("cannot " + line.Trim() + ": " + e.Message);
		}
		return true;
	}

	// What shows: the shown GUITextures and GUITexts, what OnGUI drew, and the open popups.
	void PrintScreen()
	{
		output.WriteLine("scene " + Application.loadedLevelName);
		foreach (GUITexture t in Engine.FindAll<GUITexture>())
			if (t.enabled)
				output.WriteLine("texture " + t.name + " " + t.GetScreenRect() + (t.texture != null ? " " + t.texture.name : ""));
		foreach (GUIText t in Engine.FindAll<GUIText>())
			if (t.enabled && t.text != "")
				output.WriteLine("text " + t.name + " \"" + t.text + "\"");
		foreach (string drawn in Engine.drawn)
			output.WriteLine("gui " + drawn);
		foreach (MNPopup popup in Engine.FindAll<MNPopup>())
			output.WriteLine("popup " + popup.title + ": " + popup.message);
	}
}
