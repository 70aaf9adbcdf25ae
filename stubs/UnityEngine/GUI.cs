// Stand-in for Unity 4's immediate-mode GUI (GUI, GUIStyle, GUIUtility) and Gizmos. Nothing is
// drawn: what a frame's OnGUI calls draw is listed in Engine.drawn, in screen pixels from the top
// left, and a Button or Toggle is pressed when a tap ends inside its rect after the matrix and the
// groups.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		// The open groups, each in GUI pixels after its parents' offsets.
		static List<Rect> groups = new List<Rect>();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;

		// Unity starts each OnGUI call with a fresh matrix and no group.
		internal static void Reset()
		{
			matrix = Matrix4x4.identity;
			groups.Clear();
		}

		static Vector2 Offset()
		{
			return groups.Count == 0 ? Vector2.zero : new Vector2(groups[groups.Count - 1].x, groups[groups.Count - 1].y);
		}

		// A rect in the current group, as much of it as the groups show.
		static Rect Clipped(Rect r)
		{
			Vector2 o = Offset();
			float x = r.x + o.x, y = r.y + o.y, xMax = x + r.width, yMax = y + r.height;
			foreach (Rect g in groups)
			{
				x = Mathf.Max(x, g.x);
				y = Mathf.Max(y, g.y);
				xMax = Mathf.Min(xMax, g.xMax);
				yMax = Mathf.Min(yMax, g.yMax);
			}
			return new Rect(x, y, Mathf.Max(0, xMax - x), Mathf.Max(0, yMax - y));
		}

		static Rect ToScreen(Rect r)
		{
			r = Clipped(r);
			Vector3 a = matrix.MultiplyPoint3x4(new Vector2(r.xMin, r.yMin)), b = matrix.MultiplyPoint3x4(new Vector2(r.xMax, r.yMax));
			return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
		}

		static bool Pressed(Rect r)
		{
			if (!Input.GetMouseButtonUp(0))
				return false;
			Vector3 p = matrix.inverse.MultiplyPoint3x4(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			return Clipped(r).Contains(p);
		}

		static void Draw(string kind, Rect r, object content)
		{
			Engine.drawn.Add(kind + " '" + content + "' " + ToScreen(r));
		}

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, image); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, text);
			return Pressed(position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Draw("Button", position, image);
			return Pressed(position);
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			Draw("Toggle", position, value);
			return Pressed(position) ? !value : value;
		}

		public static void BeginGroup(Rect position)
		{
			Vector2 o = Offset();
			groups.Add(new Rect(position.x + o.x, position.y + o.y, position.width, position.height));
		}

		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }

		internal static Vector2 Unclip(Vector2 p) { return p + Offset(); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector2 p = GUI.Unclip(pivotPoint);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public static class Gizmos
	{
		public static Color color;
	}
}
