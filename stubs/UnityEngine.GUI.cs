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

	public class GUIStyle
	{
		public TextAnchor alignment;
		// A 7-pixel-wide, 16-pixel-high character cell.
		public Vector2 CalcSize(GUIContent content)
		{
			return new Vector2((content.text ?? "").Length * 7, 16);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		static Rect? focused;
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();

		internal static void BeginFrame() { color = Color.white; }

		static string Coords(Rect r) { return string.Format(CultureInfo.InvariantCulture, "{0:0} {1:0} {2:0} {3:0}", r.x, r.y, r.width, r.height); }
		static string Quote(string s) { return "\"" + (s ?? "").Replace("\n", "\\n") + "\""; }
		static Vector2 Mouse() { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }

		public static void Label(Rect r, string text) { Label(r, text, skin.label); }
		public static void Label(Rect r, string text, GUIStyle style)
		{
			// A drop shadow drawn one pixel down and right just before is the same text: keep one.
			string shadow = "label " + Coords(new Rect(r.x + 1, r.y + 1, r.width, r.height)) + " " + Quote(text);
			if (Host.Drawn.Count > 0 && Host.Drawn[Host.Drawn.Count - 1] == shadow) Host.Drawn.RemoveAt(Host.Drawn.Count - 1);
			Host.Drawn.Add("label " + Coords(r) + " " + Quote(text));
		}

		public static void DrawTexture(Rect r, Texture t)
		{
			Host.Drawn.Add("texture " + Coords(r) + " " + (t != null ? t.name : "null"));
		}

		// True in the frame the mouse is released inside the rect after a press inside it.
		public static bool Button(Rect r, string text)
		{
			Host.Drawn.Add("button " + Coords(r) + " " + Quote(text));
			return Input.GetMouseButtonUp(0) && r.Contains(Mouse()) && r.Contains(Input.pressPosition);
		}

		// A press inside gives the field focus; typed characters and Backspace edit it.
		public static string TextField(Rect r, string text, int maxLength)
		{
			text = text ?? "";
			if (Input.GetMouseButtonDown(0)) focused = r.Contains(Mouse()) ? r : (Rect?)null;
			if (focused.HasValue && focused.Value == r)
			{
				if (Input.GetKeyDown(KeyCode.Backspace) && text.Length > 0) text = text.Substring(0, text.Length - 1);
				foreach (char c in Input.inputString) if (c >= ' ' && text.Length < maxLength) text += c;
			}
			Host.Drawn.Add("field " + Coords(r) + " " + Quote(text));
			return text;
		}
	}
}
