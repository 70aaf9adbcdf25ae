// Stand-in for the iTween animation plug-in: MoveTo, ScaleTo, FadeTo and FadeFrom with the keys
// the scripts pass. A tween is a component on its object: it waits its delay, eases linearly over
// its time to the end value (position, localScale, or the GUITexture and GUIText alpha), then
// sends onComplete to onCompleteTarget or its own object. A tween that starts replaces the running
// one of its kind on the object, unless that one has the same arguments: then the new one is
// dropped, so a tween started every frame runs once.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInCubic, easeOutQuint, easeInOutQuart }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	bool running, stopped;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	// Sets the given alpha at once, then fades back to the alpha the object had.
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, "fade", args);
		float alpha = Alpha(target);
		tween.args = (Hashtable)args.Clone();
		tween.args["alpha"] = alpha;
		SetAlpha(target, Value(args, "alpha", Value(args, "a", alpha)));
	}

	static iTween Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Value(args, "delay", 0);
		tween.time = Value(args, "time", 1);
		return tween;
	}

	static float Value(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static float Alpha(GameObject go)
	{
		if (go.guiTexture != null)
			return go.guiTexture.color.a;
		return go.guiText != null ? go.guiText.color.a : 1;
	}

	static void SetAlpha(GameObject go, float alpha)
	{
		if (go.guiTexture != null)
			go.guiTexture.color = new Color(go.guiTexture.color.r, go.guiTexture.color.g, go.guiTexture.color.b, alpha);
		if (go.guiText != null)
			go.guiText.color = new Color(go.guiText.color.r, go.guiText.color.g, go.guiText.color.b, alpha);
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry e in a)
			if (!b.Contains(e.Key) || !Equals(e.Value, b[e.Key]))
				return false;
		return true;
	}

	Vector3 Current()
	{
		if (kind == "move")
			return transform.position;
		return kind == "scale" ? transform.localScale : new Vector3(Alpha(gameObject), 0, 0);
	}

	void Begin()
	{
		running = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.running && !other.stopped && other.kind == kind)
			{
				if (Same(other.args, args))
				{
					Stop();
					return;
				}
				other.Stop();
			}
		from = Current();
		to = kind == "fade" ? new Vector3(Value(args, "alpha", Value(args, "a", from.x)), 0, 0)
			: new Vector3(Value(args, "x", from.x), Value(args, "y", from.y), Value(args, "z", from.z));
	}

	void Stop()
	{
		stopped = true;
		Destroy(this);
	}

	void Update()
	{
		if (stopped)
			return;
		elapsed += Time.deltaTime;
		if (elapsed + 1e-4f < delay)
			return;
		if (!running)
			Begin();
		if (stopped)
			return;
		float p = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		Vector3 v = Vector3.Lerp(from, to, p);
		if (kind == "move")
			transform.position = v;
		else if (kind == "scale")
			transform.localScale = v;
		else
			SetAlpha(gameObject, v.x);
		if (p < 1 - 1e-4f)
			return;
		Stop();
		if (args.Contains("oncomplete"))
		{
			GameObject target = args["oncompletetarget"] as GameObject;
			(target ?? gameObject).SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
	}
}
