// Part of a plain stand-in for the Unity engine (not Unity's code), written only from what the
// game's scripts call: Input, read by the scripts and set by the host through the setters below.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		A, D, G, S, T, W,
		UpArrow, DownArrow, RightArrow, LeftArrow, PageUp, PageDown
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static partial class Input
	{
		static Vector3 mouse;
		static bool held, wasHeld;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		static Touch[] touchList = new Touch[0];
		public static bool multiTouchEnabled { get; set; } = true;

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		public static bool GetKeyDown(string name)
		{
			KeyCode k = Code(name);
			return keys.Contains(k) && !lastKeys.Contains(k);
		}

		// Raw axes from the arrow keys and W/S/A/D.
		public static float GetAxis(string axisName)
		{
			bool vertical = axisName == "Vertical";
			return Held(vertical ? KeyCode.UpArrow : KeyCode.RightArrow, vertical ? KeyCode.W : KeyCode.D)
				- Held(vertical ? KeyCode.DownArrow : KeyCode.LeftArrow, vertical ? KeyCode.S : KeyCode.A);
		}

		static int Held(KeyCode a, KeyCode b) { return keys.Contains(a) || keys.Contains(b) ? 1 : 0; }

		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		// Unity key names ("page up", "g", "up") or KeyCode names ("UpArrow", "W").
		static KeyCode Code(string name)
		{
			string n = name.Replace(" ", "");
			if (n == "up" || n == "down" || n == "left" || n == "right")
				n += "Arrow";
			return (KeyCode)Enum.Parse(typeof(KeyCode), n, true);
		}

		public static void SetMouse(Vector3 position, bool button0Held)
		{
			mouse = position;
			held = button0Held;
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
				keys.Add(key);
			else
				keys.Remove(key);
		}

		public static void SetKey(string name, bool held)
		{
			SetKey(Code(name), held);
		}

		public static void SetTouches(params Touch[] touches)
		{
			touchList = (Touch[])touches.Clone();
		}

		// End of frame: what was pressed is now the previous state; a touch that began or moved is
		// stationary next frame and an ended one is gone, as on a device.
		internal static void EndFrame()
		{
			wasHeld = held;
			lastKeys = new HashSet<KeyCode>(keys);
			touchList = touchList.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select(t => new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary }).ToArray();
		}

		internal static void Reset()
		{
			mouse = Vector3.zero;
			held = wasHeld = false;
			keys.Clear();
			lastKeys.Clear();
			touchList = new Touch[0];
			multiTouchEnabled = true;
		}
	}
}
