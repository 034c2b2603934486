/*
 * Draws text with a one-pixel drop shadow: a black copy offset right and down, then the real text
 * over it.
 */
using UnityEngine;

[System.Serializable]
public class MYGUI
{
	public static void Label( Rect r, string s )
	{
		Rect shadowRect = r;
		shadowRect.x = r.x+1;
		shadowRect.y = r.y+1;
		
		GUI.color = Color.black;
		GUI.Label( shadowRect, s );

		GUI.color = Color.white;
		GUI.Label( r, s );
	}
	
	public static void Label( Rect r, string s, Color c, int alpha )
	{
		Rect shadowRect = r;
		shadowRect.x = r.x+1;
		shadowRect.y = r.y+1;
		Color color = Color.black;
		// The shadow uses the caller's alpha too, so both layers fade together.
		color.a = alpha;
		
		GUI.color = color;
		GUI.Label( shadowRect, s );
		
		color = c;
		color.a = alpha;
		GUI.color = color;
		GUI.Label( r, s );
	}
	
	public virtual void Main() {}
}
