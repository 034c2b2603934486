/*
 * A textured control with a text label drawn through one or two GUIText objects; the second is a
 * black shadow when double text is on. Setup copies font, size, wrap width, colour, alignment and
 * the shadow flag from the definition. Update creates the text objects while visible and destroys
 * them when hidden. SetText word-wraps the new text and destroys the objects, so the next Update
 * rebuilds them.
 */
using System;

[System.Serializable]
public class UIControl_TextWithBackground : UIControl_TextureRegion
{

	private string m_Text;

	private UnityEngine.GameObject m_GUIText;

	private UnityEngine.GameObject m_ShadowGUIText;

	private string m_FontName;

	private int m_FontSize;

	private int m_CharsPerLine;

	private UnityEngine.Vector4 m_Colour;

	private int m_TextAlign;

	private bool m_DoubleText;

	public UIControl_TextWithBackground()
	{
		m_FontName = string.Empty;
		m_FontSize = 16;
		m_CharsPerLine = 40;
		m_TextAlign = Alignment2D.HCentre;
	}

	/// <summary>
	/// Overwrites c.Length characters starting at position at, so the string length is unchanged.
	/// </summary>
	public virtual string setChars(string s, int at, string c)
	{
		return s.Substring(0, at) + c + s.Substring(at + c.Length);
	}

	/// <summary>
	/// Once a line passes m_CharsPerLine characters, its last space so far becomes a newline; a
	/// word longer than the limit breaks at the next space. Existing newlines restart the count.
	/// </summary>
	public virtual string AddLineBreaks(string t)
	{
		// Example with m_CharsPerLine 10: "hello world again" reaches the limit at index 10, and
		// the last space, at 5, becomes a newline. The space at 11 is then replaced when index 16
		// is reached, giving "hello\nworld\nagain".
		int lineStart = 0;
		int lastSpace = -1;
		for (int i = 0; i < t.Length; i++)
		{
			if (t[i] == '\n')
			{
				lineStart = i + 1;
				lastSpace = -1;
				continue;
			}
			if (t[i] == ' ')
			{
				lastSpace = i;
			}
			if (i - lineStart >= m_CharsPerLine && lastSpace >= 0)
			{
				// The replacement keeps the string length, so i is still a valid index into t.
				t = setChars(t, lastSpace, "\n");
				lineStart = lastSpace + 1;
				lastSpace = -1;
			}
		}
		return t;
	}

	public virtual void SetText(string t)
	{
		// Wrapping happens only here; text set through Setup is kept as given.
		m_Text = AddLineBreaks(t);
		DestroyGUIText();
	}

	public virtual string GetText()
	{
		return m_Text;
	}

	public override void SetVisible(bool b)
	{
		base.SetVisible(b);
		if (!IsVisible())
		{
			DestroyGUIText();
		}
	}

	public override void Update()
	{
		base.Update();
		if (m_Visible && m_GUIText == null)
		{
			CreateGUIText();
		}
		else
		{
			if (!m_Visible && m_GUIText != null)
			{
				DestroyGUIText();
			}
		}
	}

	public override void OnRemove()
	{
		base.OnRemove();
		DestroyGUIText();
	}

	/// <summary>
	/// Returns a GUIText pixel offset for the centre of the rect, with y negated; left alignment
	/// uses the rect's left edge for x instead. For a rect (100,50,200,40) this gives (200,-70), or
	/// (100,-70) when left-aligned.
	/// </summary>
	public static UnityEngine.Vector2 CalcPixelOffset(int TextAlign, UnityEngine.Rect Dimensions)
	{
		UnityEngine.Vector2 result = default(UnityEngine.Vector2);
		if ((TextAlign & Alignment2D.Left) != 0)
		{
			result = new UnityEngine.Vector2(Dimensions.width * 0.5f, -Dimensions.height * 0.5f);
			result += new UnityEngine.Vector2(Dimensions.x, -Dimensions.y);
			result.x = Dimensions.x;
		}
		else
		{
			result = new UnityEngine.Vector2(Dimensions.width * 0.5f, -Dimensions.height * 0.5f);
			result += new UnityEngine.Vector2(Dimensions.x, -Dimensions.y);
		}
		if (Build.ShouldRescaleUI())
		{
			UnityEngine.Vector2 uiScaleFactor = Build.GetUIScaleFactor();
			UnityEngine.Vector2 baseHUDResolution = Build.GetBaseHUDResolution();
			// Shifts by half the difference between the screen and base HUD resolutions, then
			// scales by the UI factor.
			result.x = (result.x - (UnityEngine.Screen.width - baseHUDResolution.x) / 2f) * uiScaleFactor.x;
			result.y = (result.y + (UnityEngine.Screen.height - baseHUDResolution.y) / 2f) * uiScaleFactor.y;
		}
		return result;
	}

	private UnityEngine.GameObject CreateTextControl(UnityEngine.Vector2 offset, UnityEngine.Vector4 colour)
	{
		UnityEngine.GameObject textObject = new UnityEngine.GameObject(m_Text);
		textObject.transform.position = new UnityEngine.Vector3(0, 1, 0);
		UnityEngine.GUIText guiText = (UnityEngine.GUIText)textObject.AddComponent("GUIText");
		UnityEngine.Font font = Build.LoadBestFont(m_FontName, m_FontSize);
		if (font == null)
		{
			UnityEngine.Debug.LogError("Error loading font " + m_FontName);
		}
		guiText.font = font;
		guiText.text = m_Text;
		guiText.pixelOffset = CalcPixelOffset(m_TextAlign, m_Dimensions) + offset;
		if ((m_TextAlign & Alignment2D.Left) != 0)
		{
			guiText.anchor = UnityEngine.TextAnchor.MiddleLeft;
		}
		else
		{
			guiText.anchor = UnityEngine.TextAnchor.MiddleCenter;
		}
		guiText.material.color = colour;
		return textObject;
	}

	private void CreateGUIText()
	{
		// The shadow is created after the main text, one pixel right and one pixel down.
		m_GUIText = CreateTextControl(new UnityEngine.Vector2(0, 0), m_Colour);
		if (m_DoubleText)
		{
			m_ShadowGUIText = CreateTextControl(new UnityEngine.Vector2(1, -1), new UnityEngine.Vector4(0, 0, 0, 1));
		}
	}

	private void DestroyGUIText()
	{
		if (m_GUIText != null)
		{
			UnityEngine.Object.Destroy(m_GUIText);
			m_GUIText = null;
		}
		if (m_ShadowGUIText != null)
		{
			UnityEngine.Object.Destroy(m_ShadowGUIText);
			m_ShadowGUIText = null;
		}
	}

	public override void Setup(UIControlDef def)
	{
		base.Setup(def);
		if (def.has_Text)
		{
			m_Text = def.Text;
		}
		if (def.has_FontName)
		{
			m_FontName = def.FontName;
		}
		if (def.has_FontSize)
		{
			m_FontSize = def.FontSize;
		}
		if (def.has_CharsPerLine)
		{
			m_CharsPerLine = def.CharsPerLine;
		}
		if (def.has_Colour)
		{
			m_Colour = def.Colour;
		}
		if (def.has_TextAlign)
		{
			m_TextAlign = def.TextAlign;
		}
		if (def.has_DoubleText)
		{
			// Only a stored value of 1 enables the shadow.
			m_DoubleText = (def.UseDoubleText == 1);
		}
	}

	public override void Main()
	{
	}
}
