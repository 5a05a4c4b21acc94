/*
 * The example host: plays the engine's part for the game's scripts. It sets a 1280x720 screen,
 * registers the scene builders, loads Menu and then runs frames for typed lines read from standard
 * input until EOF or "quit". What the game prints and each scene change appear on stdout.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public const string Usage =
		"usage: click NAME | click X Y | key NAME SECONDS | touch X Y [X2 Y2 SECONDS] | move NAME X Y Z | wait SECONDS | labels | quit";

	static float F(string s) { return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Runs one typed command (frames included). Returns false for "quit", true otherwise; a
	/// malformed or unknown line prints the usage line.
	/// </summary>
	public static bool Command(string line)
	{
		string[] a = (line ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return true;
		try
		{
			switch (a[0])
			{
				case "quit":
					return false;
				case "click":
					if (a.Length == 3 && IsNumber(a[1]) && IsNumber(a[2]))
						Click(new Vector3(F(a[1]), F(a[2]), 0));
					else if (a.Length >= 2)
						ClickObject(Name(a, 1, a.Length - 1));
					else
						break;
					return true;
				case "key":
					if (a.Length < 3)
						break;
					string key = Name(a, 1, a.Length - 2);
					float seconds = F(a[a.Length - 1]);
					Input.SetKey(key, true);
					EngineLoop.Run(seconds);
					Input.SetKey(key, false);
					EngineLoop.Frame();
					return true;
				case "touch":
					if (a.Length == 3)
						Swipe(F(a[1]), F(a[2]), F(a[1]), F(a[2]), 0);
					else if (a.Length == 6)
						Swipe(F(a[1]), F(a[2]), F(a[3]), F(a[4]), F(a[5]));
					else
						break;
					return true;
				case "move":
					if (a.Length < 5)
						break;
					Vector3 to = new Vector3(F(a[a.Length - 3]), F(a[a.Length - 2]), F(a[a.Length - 1]));
					GameObject go = Find(Name(a, 1, a.Length - 4));
					if (go != null)
					{
						go.transform.position = to;
						EngineLoop.Frame();
					}
					return true;
				case "wait":
					if (a.Length != 2)
						break;
					EngineLoop.Run(F(a[1]));
					return true;
				case "labels":
					foreach (string label in EngineLoop.Labels)
						Console.WriteLine("label: " + label);
					return true;
			}
		}
		catch (FormatException)
		{
		}
		catch (ArgumentException e)
		{
			Console.WriteLine(e.Message);
		}
		Console.WriteLine(Usage);
		return true;
	}

	static bool IsNumber(string s) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _); }

	// Words first..last joined by spaces: names may hold spaces ("No Ads", "page up").
	static string Name(string[] a, int first, int last) { return string.Join(" ", a, first, last - first + 1); }

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			Console.WriteLine("no active object named " + name);
		return go;
	}

	/// <summary>Screen point of an object: its GUITexture rect's centre, else its world position mapped by the main camera.</summary>
	public static Vector3 ScreenPointOf(GameObject go)
	{
		GUITexture gui = go.GetComponent<GUITexture>();
		if (gui != null)
		{
			Rect r = gui.GetScreenRect();
			return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		}
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	static void ClickObject(string name)
	{
		GameObject go = Find(name);
		if (go != null)
			Click(ScreenPointOf(go));
	}

	/// <summary>Presses mouse button 0 at a screen point for one frame and releases it the next.</summary>
	public static void Click(Vector3 point)
	{
		Input.SetMouse(point, true);
		EngineLoop.Frame();
		Input.SetMouse(point, false);
		EngineLoop.Frame();
	}

	/// <summary>One finger: began at (x, y), moved to (x2, y2) over the given seconds, ended.</summary>
	public static void Swipe(float x, float y, float x2, float y2, float seconds)
	{
		Vector2 from = new Vector2(x, y), to = new Vector2(x2, y2);
		SetTouch(from, TouchPhase.Began);
		EngineLoop.Frame();
		int frames = Mathf.CeilToInt(seconds / 0.02f);
		for (int i = 1; i <= frames; i++)
		{
			SetTouch(Vector2.Lerp(from, to, (float)i / frames), TouchPhase.Moved);
			EngineLoop.Frame();
		}
		SetTouch(to, TouchPhase.Ended);
		EngineLoop.Frame();
		Input.SetTouches();
	}

	static void SetTouch(Vector2 position, TouchPhase phase)
	{
		Touch touch = new Touch();
		touch.fingerId = 0;
		touch.position = position;
		touch.phase = phase;
		Input.SetTouches(touch);
	}
}

public static class Program
{
	public static void Main()
	{
		Screen.SetResolution(1280, 720, true);
		Scenes.Register();
		EngineLoop.SceneLoaded += name => Console.WriteLine("scene: " + name);
		EngineLoop.LoadNow("Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Host.Command(line))
				break;
		}
	}
}
