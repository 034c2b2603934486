using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class RelRect
{
	private Rect m_Rect;
	
	public RelRect( int xIn, int yIn, int width, int height )
	{
		m_Rect = Compute( xIn,yIn,width,height );
	}
	
	/// <summary>
	/// Turns a screen position into one relative to the centred 320x480 area, the reverse of
	/// Compute.
	/// </summary>
	public static Vector2 InversePos( Rect r )
	{
		// Much of this kindly learned from:
		// http://unity3d.com/support/documentation/ScriptReference/GUI.BeginGroup.html
		// Obvs this is 480x320 as it's all based on thoe original codebase :)
		float left = (Screen.width - 320) * 0.5f;
		float top = (Screen.height - 480) * 0.5f;
		
		float fX = r.x - left;
		float fY = r.y - top;
		
		return new Vector2( fX, fY );
				
		
	}
	
	public static Rect Compute( int xIn, int yIn, int width, int height )
	{
		// Much of this kindly learned from:
		// http://unity3d.com/support/documentation/ScriptReference/GUI.BeginGroup.html
		// Obvs this is 480x320 as it's all based on thoe original codebase :)
		int left = (int)((Screen.width - 320) * 0.5f);
		int top = (int)((Screen.height - 480) * 0.5f);
		
		return new Rect(
			left + xIn,
			top + yIn,
			width,
			height);
	}
	
	// accessors:
	public virtual Rect GetRect() { return m_Rect; }
	
	// For the compiler
	public virtual void Main(){}
}
