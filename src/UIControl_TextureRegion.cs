/*
 * Draws a texture region from a definition, adding nothing to the base control's setup.
 */
using System;

[System.Serializable]
public class UIControl_TextureRegion : UIControl
{

	public UIControl_TextureRegion()
	{
	}

	public override void Setup(UIControlDef def)
	{
		base.Setup(def);
	}

	public virtual void Main()
	{
	}
}
