/*
 * Shows one frame of a sprite sheet by shifting the control's original UVs by a per-frame pixel
 * displacement.
 */
using System;

[System.Serializable]
public class UIControl_Sprite : UIControl
{

	private UnityEngine.Vector2 m_UVMinOrig;

	private UnityEngine.Vector2 m_UVMaxOrig;

	private UnityEngine.Vector2 m_UVOffset;

	public UIControl_Sprite()
	{
	}

	public virtual void SetFrame(int number)
	{
		UnityEngine.Vector2 uvMin = m_UVMinOrig;
		UnityEngine.Vector2 uvMax = m_UVMaxOrig;
		float invTexHeight = 1f / UIControlFactory.Instance().TexSize().y;
		float invTexWidth = 1f / UIControlFactory.Instance().TexSize().x;
		// Converts the pixel displacement to UV space: a displacement of (32,0), atlas width 512
		// and frame 3 add 0.1875 to u. Requires a UIControlFactory instance to exist.
		uvMin.y += m_UVOffset.y * invTexHeight * number;
		uvMin.x += m_UVOffset.x * invTexWidth * number;
		uvMax.y += m_UVOffset.y * invTexHeight * number;
		uvMax.x += m_UVOffset.x * invTexWidth * number;
		SetUVs(uvMin, uvMax);
		NotifyChanged();
	}

	public override void Setup(UIControlDef def)
	{
		base.Setup(def);
		// Stores the base UVs before SetFrame(0), so every frame is offset from them rather than
		// from the previous frame.
		m_UVMinOrig = m_UVMin;
		m_UVMaxOrig = m_UVMax;
		if (def.has_UVDisplacement)
		{
			m_UVOffset = def.UVDisplacement;
		}
		SetFrame(0);
	}

	public virtual void Main()
	{
	}
}
