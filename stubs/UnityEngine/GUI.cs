// Part of a plain stand-in for the Unity engine (not Unity's code), written only from what the
// game's scripts call: the immediate-mode GUI. Nothing is drawn; labels are kept for the host and
// a button answers a press of mouse button 0 inside its rect.
using System;

namespace UnityEngine
{
	[Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	[Serializable]
	public class GUIStyleState
	{
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static void Label(Rect position, string text) { EngineLoop.Labels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { EngineLoop.Labels.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { }
		public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed(position); }

		// GUI space runs down from the top of the screen and goes through the GUI matrix.
		static bool Pressed(Rect position)
		{
			if (!Input.GetMouseButtonDown(0))
				return false;
			Vector3 m = Input.mousePosition;
			return position.Contains(matrix.inverse.MultiplyPoint(new Vector3(m.x, Screen.height - m.y, 0)));
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, angle), Vector3.one)
				* Matrix4x4.TRS(-pivotPoint, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
