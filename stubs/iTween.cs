/*
 * Stand-in for the iTween tweening plug-in: a small working replacement written from the game's
 * calls (MoveTo, MoveFrom, ScaleTo, FadeTo, Hash). A tween is a component that, after "delay",
 * moves its object's position (localPosition with "islocal"), scale or GUITexture alpha to the
 * target over "time" seconds, linearly. "easetype" and unknown keys are ignored. A new tween of
 * the same kind on an object replaces the old one.
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public class Move : iTween { }
	public class Scale : iTween { }
	public class Fade : iTween { }

	Hashtable args;
	float delay, time, elapsed;
	bool running, local;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch<Move>(target, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch<Scale>(target, args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch<Fade>(target, args); }

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Move tween = Launch<Move>(target, args);
		Vector3 start = tween.Current();
		tween.Apply(tween.Target(start));
		tween.args = Hash("x", start.x, "y", start.y, "z", start.z);
	}

	static T Launch<T>(GameObject target, Hashtable args) where T : iTween, new()
	{
		T tween = target.GetComponent<T>();
		if (tween == null)
			tween = target.AddComponent<T>();
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.elapsed = 0;
		tween.running = false;
		tween.enabled = true;
		return tween;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Current()
	{
		if (this is Scale)
			return transform.localScale;
		if (this is Fade)
		{
			GUITexture texture = GetComponent<GUITexture>();
			return new Vector3(texture == null ? 0 : texture.color.a, 0, 0);
		}
		return local ? transform.localPosition : transform.position;
	}

	Vector3 Target(Vector3 current)
	{
		if (this is Fade)
			return new Vector3(Number(args, "alpha", current.x), 0, 0);
		return new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
	}

	void Apply(Vector3 value)
	{
		if (this is Scale)
			transform.localScale = value;
		else if (this is Fade)
		{
			GUITexture texture = GetComponent<GUITexture>();
			if (texture != null)
			{
				Color color = texture.color;
				color.a = value.x;
				texture.color = color;
			}
		}
		else if (local)
			transform.localPosition = value;
		else
			transform.position = value;
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0)
				return;
			from = Current();
			to = Target(from);
			running = true;
		}
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
		Apply(Vector3.Lerp(from, to, t));
		if (t >= 1)
			enabled = false;
	}
}
