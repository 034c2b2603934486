/*
 * A button that also draws a centred label as a separate GUIText object. Update creates the object
 * while the button is visible. It is destroyed when the button is hidden or removed, or when the
 * text changes, so a new label appears on the next Update.
 */
using System;

[System.Serializable]
public class UIControl_TextButton : UIControl_Button
{

	private string m_Text;

	private UnityEngine.GameObject m_GUIText;

	private string m_FontName;

	private int m_FontSize;

	public UIControl_TextButton()
	{
		m_FontName = string.Empty;
		m_FontSize = 16;
	}

	public virtual void SetText(string t)
	{
		m_Text = t;
		// Destroying the object lets the next Update rebuild it with the new text.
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

	private void CreateGUIText()
	{
		m_GUIText = new UnityEngine.GameObject(m_Text);
		m_GUIText.transform.position = new UnityEngine.Vector3(0, 1, 0);
		UnityEngine.GUIText guiText = (UnityEngine.GUIText)m_GUIText.AddComponent("GUIText");
		UnityEngine.Font font = Build.LoadBestFont(m_FontName, m_FontSize);
		guiText.font = font;
		guiText.text = m_Text;
		// Alignment 0 takes the centred branch of CalcPixelOffset.
		guiText.pixelOffset = UIControl_TextWithBackground.CalcPixelOffset(0, m_Dimensions);
		guiText.anchor = UnityEngine.TextAnchor.MiddleCenter;
	}

	private void DestroyGUIText()
	{
		if (m_GUIText != null)
		{
			UnityEngine.Object.Destroy(m_GUIText);
			m_GUIText = null;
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
	}

	public override void Main()
	{
	}
}
