// Stand-in for the Unity 4 player loop, which the player (player/) and the tests drive: it keeps
// the objects, builds scenes from the table that the player registers, sends the messages by
// reflection, runs frames of 0.02 s with the input it is given, and makes blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public const int ScreenWidth = 1280, ScreenHeight = 800;
		const float Epsilon = 1e-4f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Timer> invokes = new List<Timer>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> destroying = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, KeyValuePair<string, Action>> scenes = new Dictionary<string, KeyValuePair<string, Action>>(StringComparer.OrdinalIgnoreCase);
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;
		static bool building;
		static int placeholders, frameCount;
		static double scaledTime;
		static GameObject mouseTarget;

		// What the last frame's OnGUI calls drew, what Debug.Log printed, and the exceptions that the
		// scripts threw.
		public static List<string> drawn = new List<string>(), log = new List<string>(), errors = new List<string>();
		public static TextWriter output = Console.Out;

		static Engine()
		{
			Reset(Environment.GetEnvironmentVariable("TRUCKGAME_PREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".truckgame", "PlayerPrefs.prefs"));
		}

		// A fresh start: no objects, time 0, the 1280x800 screen, and PlayerPrefs from the given file.
		public static void Reset(string prefsFile)
		{
			foreach (GameObject go in objects)
				go.destroyed = true;
			foreach (Behaviour b in behaviours)
				b.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroying.Clear();
			drawn.Clear();
			log.Clear();
			errors.Clear();
			pendingLevel = null;
			Application.loadedLevelName = "";
			scaledTime = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Screen.SetResolution(ScreenWidth, ScreenHeight, true, 60);
			AudioListener.volume = 1;
			Input.touchList = new Touch[0];
			Input.mouse = Vector3.zero;
			PlayerPrefs.file = prefsFile;
			PlayerPrefs.Unload();
		}

		public static void AddScene(string name, Action build, params string[] aliases)
		{
			scenes[name] = new KeyValuePair<string, Action>(name, build);
			foreach (string alias in aliases)
				scenes[alias] = scenes[name];
		}

		public static void Log(string message)
		{
			log.Add(message);
			output.WriteLine(message);
		}

		public static IEnumerable<string> Prefs()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in PlayerPrefs.Values)
				lines.Add(kv.Key + " = " + kv.Value);
			lines.Sort(StringComparer.Ordinal);
			return lines;
		}

		// A blank stand-in for an object that the scene lacks: a GUITexture and a GUIText, scale 0,
		// inset 0,0,100,50, each in its own cell of a 10x10 grid, filled from the top left.
		public static GameObject Placeholder(string name)
		{
			GameObject go = new GameObject(name);
			int i = placeholders++ % 100;
			go.transform.position = new Vector3(i % 10 * 0.1f + 0.01f, 0.91f - i / 10 * 0.1f, 0);
			go.transform.localScale = Vector3.zero;
			go.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
			go.AddComponent<GUIText>();
			return go;
		}

		// The components of the shown, living objects, in the order they were made.
		internal static IEnumerable<Component> Components(Type type)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (!c.destroyed && type.IsInstanceOfType(c))
							yield return c;
		}

		public static IEnumerable<T> FindAll<T>() where T : Component
		{
			foreach (Component c in Components(typeof(T)))
				yield return (T)c;
		}

		// Unity's serialised defaults: null public (or [SerializeField]) strings, GUIStyles, arrays
		// and lists of a script become empty, as the inspector makes them.
		internal static void SerialisedDefaults(Component c)
		{
			if (!(c is MonoBehaviour))
				return;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null)
						continue;
					Type ft = f.FieldType;
					if (ft == typeof(string))
						f.SetValue(c, "");
					else if (ft == typeof(GUIStyle))
						f.SetValue(c, new GUIStyle());
					else if (ft.IsArray)
						f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		internal static void Added(Behaviour b)
		{
			behaviours.Add(b);
			Refresh(b);
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour)
					Refresh((Behaviour)c);
			foreach (Transform child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		// Awake when first shown, then OnEnable and OnDisable as the behaviour turns on and off.
		internal static void Refresh(Behaviour b)
		{
			if (building || b.destroyed)
				return;
			if (b.gameObject.activeInHierarchy && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			bool on = !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
			if (on != b.enabledState)
			{
				b.enabledState = on;
				Call(b, on ? "OnEnable" : "OnDisable");
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1)
							found = m;
				methods[key] = found;
			}
			return found;
		}

		// Sends a message by reflection, private methods too; an exception is printed and kept, and
		// the frame goes on, as in Unity.
		internal static object Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Fail(c.GetType().Name + "." + name, e.InnerException);
				return null;
			}
		}

		static void Fail(string where, Exception e)
		{
			errors.Add(where + ": " + e);
			Log("Exception in " + where + ": " + e);
		}

		static void Send(string name)
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (b.enabledState && b.started && !b.destroyed)
				{
					if (name == "OnGUI")
						GUI.Reset();
					Call(b, name);
				}
		}

		internal class Timer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at, repeat;

			internal Timer(MonoBehaviour owner, string method, float at, float repeat)
			{
				this.owner = owner;
				this.method = method;
				this.at = at;
				this.repeat = repeat;
			}
		}

		internal static void Step(Coroutine c)
		{
			c.frame = frameCount;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				Fail(c.owner.GetType().Name + " coroutine", e);
				c.done = true;
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		// One frame: Start, FixedUpdate (while time runs), OnMouseDown/Up, Update, Invoke and
		// coroutines, LateUpdate, OnGUI, then the destroys and the scene load that were asked for.
		public static void Frame(Touch[] touches = null, string key = null)
		{
			Input.touchList = touches ?? new Touch[0];
			Input.keys.Clear();
			if (key != null)
				Input.keys.Add(key);
			Input.mouseDown = Input.mouseUp = Input.mouseHeld = false;
			if (Input.touchList.Length > 0)
			{
				Touch t = Input.touchList[0];
				Input.mouse = t.position;
				Input.mouseDown = t.phase == TouchPhase.Began;
				Input.mouseUp = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
				Input.mouseHeld = !Input.mouseUp;
			}
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			scaledTime += Time.deltaTime;
			Time.time = (float)scaledTime;

			foreach (Behaviour b in behaviours.ToArray())
				if (b.enabledState && !b.started && !b.destroyed)
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start") as IEnumerator;
					if (routine != null)
						((MonoBehaviour)b).StartCoroutine(routine);
				}
			if (Time.timeScale > 0)
				Send("FixedUpdate");
			if (Input.mouseDown)
			{
				mouseTarget = Under(Input.mouse);
				if (mouseTarget != null)
					mouseTarget.SendMessage("OnMouseDown");
			}
			if (Input.mouseUp && mouseTarget != null)
				mouseTarget.SendMessage("OnMouseUp");
			Send("Update");
			foreach (Timer t in invokes.ToArray())
				if (t.owner.destroyed)
					invokes.Remove(t);
				else if (Time.time + Epsilon >= t.at)
				{
					if (t.repeat < 0)
						invokes.Remove(t);
					else
						t.at += t.repeat;
					Call(t.owner, t.method);
				}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
					c.done = true;
				else if (c.frame < frameCount && Time.time + Epsilon >= c.resumeAt)
					Step(c);
				if (c.done)
					coroutines.Remove(c);
			}
			Send("LateUpdate");
			drawn.Clear();
			Send("OnGUI");

			DestroyDue();
			if (pendingLevel != null)
			{
				LoadLevel();
				// What the new scene's Awake destroys is gone before the next frame.
				DestroyDue();
			}
		}

		static void DestroyDue()
		{
			foreach (KeyValuePair<Object, float> d in destroying.ToArray())
				if (Time.time + Epsilon >= d.Value)
				{
					destroying.Remove(d);
					DestroyNow(d.Key);
				}
		}

		// The frontmost GUITexture under a screen point, or else the nearest collider there.
		static GameObject Under(Vector3 point)
		{
			GUITexture front = null;
			foreach (GUITexture g in FindAll<GUITexture>())
				if (g.enabled && g.HitTest(point) && (front == null || g.transform.position.z >= front.transform.position.z))
					front = g;
			if (front != null)
				return front.gameObject;
			RaycastHit hit;
			Camera cam = Camera.main;
			return cam != null && Physics.Raycast(cam.ScreenPointToRay(point), out hit, float.MaxValue) ? hit.collider.gameObject : null;
		}

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj != null)
				destroying.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray())
					DestroyNow(c);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Behaviour b = obj as Behaviour;
			if (b != null)
			{
				if (b.enabledState)
				{
					b.enabledState = false;
					Call(b, "OnDisable");
				}
				if (b.awoken)
					Call(b, "OnDestroy");
				behaviours.Remove(b);
			}
			obj.destroyed = true;
		}

		// Destroys all but the DontDestroyOnLoad objects, builds the named scene, then sends Awake
		// and OnEnable once the whole scene stands; Start comes with the next frame.
		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			KeyValuePair<string, Action> scene;
			if (!scenes.TryGetValue(name, out scene))
			{
				Log("No scene named " + name);
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.keep && go.transform.parent == null)
					DestroyNow(go);
			mouseTarget = null;
			placeholders = 0;
			Application.loadedLevelName = scene.Key;
			Log("-- scene " + scene.Key);
			building = true;
			try
			{
				scene.Value();
			}
			finally
			{
				building = false;
			}
			foreach (Behaviour b in behaviours.ToArray())
				Refresh(b);
		}
	}
}
