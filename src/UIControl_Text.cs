/*
 * A text control whose background is hidden by zeroing its texture coordinates after setup.
 */
using System;

[System.Serializable]
public class UIControl_Text : UIControl_TextWithBackground
{

	public UIControl_Text()
	{
	}

	public override void Setup(UIControlDef def)
	{
		base.Setup(def);
		m_UVMin.x = m_UVMin.y = 0;
		m_UVMax.x = m_UVMax.y = 0;
	}

	public override void Main()
	{
	}
}
