// Stand-in for Unity's immediate-mode GUI: nothing is rendered; each pass notes what it drew
// (the draw list) and a tap that the host hands in makes the first enabled button under it fire.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), hover = new GUIStyleState(), focused = new GUIStyleState();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyle() { }
		/// <summary>
		/// Copies only the normal and active states plus font, size and alignment, leaving hover
		/// and focused as fresh states, unlike Unity, whose copy constructor takes over every
		/// setting of the other style.
		/// </summary>
		public GUIStyle(GUIStyle other)
		{
			normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
			active = new GUIStyleState { background = other.active.background, textColor = other.active.textColor };
			font = other.font; fontSize = other.fontSize; alignment = other.alignment;
		}
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle();
	}

	public static class GUI
	{
		public struct Drawn
		{
			public string kind, content;
			public Rect rect;
			public override string ToString() { return kind + " " + content + " " + rect; }
		}
		public delegate void WindowFunction(int id);

		internal static List<Drawn> drawn = new List<Drawn>(), drawing = new List<Drawn>();
		internal static Vector2? tap;
		static readonly Stack<Rect> groups = new Stack<Rect>();
		static readonly GUISkin defaultSkin = new GUISkin();

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool enabled = true;
		public static int depth;
		public static Color color = Color.white;
		public static GUISkin skin = defaultSkin;

		internal static void Reset() { drawn = new List<Drawn>(); tap = null; }
		internal static void BeginPass() { drawing = new List<Drawn>(); }
		internal static void BeginScript()
		{
			matrix = Matrix4x4.identity; enabled = true; depth = 0; color = Color.white; skin = defaultSkin;
			groups.Clear();
		}
		internal static void EndPass() { drawn = drawing; tap = null; }

		/// <summary>A GUI rect, inside the open groups and through the matrix, in screen pixels.</summary>
		static Rect ToScreen(Rect r)
		{
			Vector2 offset = groups.Count > 0 ? new Vector2(groups.Peek().x, groups.Peek().y) : Vector2.zero;
			Vector3 p = matrix.MultiplyPoint(new Vector3(r.x + offset.x, r.y + offset.y, 0));
			return new Rect(p.x, p.y, r.width * matrix.scale.x, r.height * matrix.scale.y);
		}

		static Rect Note(string kind, string content, Rect r)
		{
			Rect screen = ToScreen(r);
			drawing.Add(new Drawn { kind = kind, content = content, rect = screen });
			return screen;
		}

		/// <summary>True once for the pass's tap, if it falls on this rect and every group around it.</summary>
		static bool Hit(Rect screen)
		{
			if (!enabled || tap == null || !screen.Contains(tap.Value)) return false;
			foreach (Rect g in groups)
				if (!ToScreenRaw(g).Contains(tap.Value)) return false;
			tap = null;
			return true;
		}
		static Rect ToScreenRaw(Rect g)
		{
			Vector3 p = matrix.MultiplyPoint(new Vector3(g.x, g.y, 0));
			return new Rect(p.x, p.y, g.width * matrix.scale.x, g.height * matrix.scale.y);
		}

		static string Name(Texture t) { return t == null ? "" : t.name; }
		static string Content(string text, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(text)) return text;
			return style != null && style.normal.background != null ? style.normal.background.name : "";
		}

		/// <summary>
		/// Rects noted inside a group keep their full size in the draw list, unlike Unity, which
		/// clips drawing to the group; only taps are checked against the open groups.
		/// </summary>
		public static void BeginGroup(Rect position)
		{
			Vector2 offset = groups.Count > 0 ? new Vector2(groups.Peek().x, groups.Peek().y) : Vector2.zero;
			groups.Push(new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height));
		}
		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }

		public static void DrawTexture(Rect position, Texture image) { Note("texture", Name(image), position); }
		public static void Label(Rect position, string text) { Note("label", text, position); }
		public static void Label(Rect position, string text, GUIStyle style) { Note("label", Content(text, style), position); }
		public static void Label(Rect position, Texture image) { Note("texture", Name(image), position); }
		/// <summary>
		/// The style is ignored, so a null image is noted with empty content, unlike Unity, which
		/// draws the label through the given style.
		/// </summary>
		public static void Label(Rect position, Texture image, GUIStyle style) { Note("texture", Name(image), position); }
		public static bool Button(Rect position, string text) { return Hit(Note("button", text, position)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Hit(Note("button", Content(text, style), position)); }
		public static bool Button(Rect position, Texture image) { return Hit(Note("button", Name(image), position)); }
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Hit(Note("button", image != null ? Name(image) : Content(null, style), position));
		}
		public static bool Toggle(Rect position, bool value, string text)
		{
			return Hit(Note("toggle", text + (value ? " [on]" : " [off]"), position)) ? !value : value;
		}
		/// <summary>
		/// Always returns clientRect as given, so a window never moves, unlike Unity, which hands
		/// back the dragged position when the window function calls GUI.DragWindow.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Note("window", text, clientRect);
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}
	}
}
