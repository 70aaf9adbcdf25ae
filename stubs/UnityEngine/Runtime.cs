// Stand-in for Unity 4's runtime services: Application, Time, Input (fed by the player), Screen,
// PlayerPrefs (kept in a file), Debug, Resources (blank assets) and WWW (real downloads).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always false in this stub, where Unity gives true when running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		// Acts at the end of the frame (Engine.Frame).
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Only logs the address, where Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;

		public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; }
	}

	public static class Input
	{
		internal static Touch[] touchList = new Touch[0];
		internal static HashSet<string> keys = new HashSet<string>();
		internal static Vector3 mouse;
		internal static bool mouseDown, mouseUp, mouseHeld;
		public static bool multiTouchEnabled;
		public static Vector3 acceleration;

		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is tracked, so any other button gives false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
		/// <summary>
		/// Always 0 here, where Unity returns the axis's current input value.
		/// </summary>
		public static float GetAxis(string axisName) { return 0; }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static bool fullScreen = true;

		public static Resolution currentResolution
		{
			get
			{
				Resolution r = new Resolution();
				r.width = Engine.ScreenWidth;
				r.height = Engine.ScreenHeight;
				r.refreshRate = 60;
				return r;
			}
		}

		/// <summary>
		/// The refresh rate argument is ignored here, and currentResolution keeps reporting 60.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	// Kept in the file that Engine.Reset names; every change is written at once.
	public static class PlayerPrefs
	{
		internal static string file;
		static Dictionary<string, object> values;

		internal static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							string[] p = line.Split('\t');
							values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : (object)p[2];
						}
				}
				return values;
			}
		}

		internal static void Unload() { values = null; }

		static void Set(string key, object value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "i" : "s") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(file);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(Convert.ToString(message, CultureInfo.InvariantCulture)); }
	}

	public static class Resources
	{
		/// <summary>
		/// Never null here: any path gives a blank 0x0 texture named after it, where Unity returns
		/// null for a missing asset.
		/// </summary>
		public static Object Load(string path)
		{
			Texture2D blank = new Texture2D(0, 0);
			blank.name = path;
			return blank;
		}
	}

	// Downloads at once, from a file: or http: address; error holds the failure.
	public class WWW
	{
		byte[] data;
		public string error;

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
					data = File.ReadAllBytes(uri.LocalPath);
				else
					using (HttpClient client = new HttpClient())
						data = client.GetByteArrayAsync(uri).Result;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		// The size comes from a PNG header; other data gives Unity's 8x8 "missing" texture.
		public Texture2D texture
		{
			get
			{
				bool png = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
				return png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
			}
		}

		int BigEndian(int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }
	}
}
