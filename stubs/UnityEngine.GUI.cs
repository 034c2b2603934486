// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI, GUIStyle, GUISkin, GUIContent):
// each call of a frame's OnGUI is recorded for the player's screen print, and Button and
// TextField answer the input that the host set for the frame.
using System.Collections.Generic;
using System.Globalization;
using EngineHost;

namespace UnityEngine
{
	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public bool wordWrap;
		// A 7-pixel-wide, 16-pixel-high character cell, scaled with fontSize when one is set.
		public Vector2 CalcSize(GUIContent content)
		{
			float scale = fontSize > 0 ? fontSize / 14f : 1;
			return new Vector2((content.text ?? "").Length * 7 * scale, 16 * scale);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle { wordWrap = true }, button = new GUIStyle { alignment = TextAnchor.MiddleCenter }, textField = new GUIStyle();
	}

	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		static Rect? focused;
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();

		internal static void BeginFrame() { groups.Clear(); offset = Vector2.zero; color = Color.white; }

		static Rect Abs(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
		static string Box(Rect r) { return string.Format(CultureInfo.InvariantCulture, "{0:0} {1:0} {2:0} {3:0}", r.x, r.y, r.width, r.height); }
		static string Quote(string s) { return "\"" + (s ?? "").Replace("\n", "\\n") + "\""; }
		static Vector2 Mouse() { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }

		public static void BeginGroup(Rect r) { groups.Push(offset); offset = new Vector2(offset.x + r.x, offset.y + r.y); }
		public static void EndGroup() { offset = groups.Count > 0 ? groups.Pop() : Vector2.zero; }

		public static void Label(Rect r, string text) { Label(r, text, skin.label); }
		public static void Label(Rect r, string text, GUIStyle style)
		{
			Rect a = Abs(r);
			// A drop shadow drawn one pixel down and right just before is the same text: keep one.
			string shadow = "label " + Box(new Rect(a.x + 1, a.y + 1, a.width, a.height)) + " " + Quote(text);
			if (Host.Drawn.Count > 0 && Host.Drawn[Host.Drawn.Count - 1] == shadow) Host.Drawn.RemoveAt(Host.Drawn.Count - 1);
			Host.Drawn.Add("label " + Box(a) + " " + Quote(text));
		}

		public static void DrawTexture(Rect r, Texture t)
		{
			Host.Drawn.Add("texture " + Box(Abs(r)) + " " + (t != null ? t.name : "null"));
		}

		// True in the frame the mouse is released inside the rect after a press inside it.
		public static bool Button(Rect r, string text)
		{
			Rect a = Abs(r);
			Host.Drawn.Add("button " + Box(a) + " " + Quote(text));
			return Input.GetMouseButtonUp(0) && a.Contains(Mouse()) && a.Contains(Input.pressPosition);
		}

		// A press inside gives the field focus; typed characters and Backspace edit it.
		public static string TextField(Rect r, string text, int maxLength)
		{
			Rect a = Abs(r);
			text = text ?? "";
			if (Input.GetMouseButtonDown(0)) focused = a.Contains(Mouse()) ? a : (Rect?)null;
			if (focused.HasValue && focused.Value == a)
			{
				if (Input.GetKeyDown(KeyCode.Backspace) && text.Length > 0) text = text.Substring(0, text.Length - 1);
				foreach (char c in Input.inputString) if (c >= ' ' && text.Length < maxLength) text += c;
			}
			Host.Drawn.Add("field " + Box(a) + " " + Quote(text));
			return text;
		}
	}
}
