using UnityEngine;

/// <summary>
/// Draws text with a one-pixel black drop shadow below and right of it, and leaves GUI.color
/// changed afterwards.
/// </summary>
[System.Serializable]
public class MYGUI
{
	public static void Label( Rect r, string s )
	{
		Rect l = r;
		l.x = r.x+1;
		l.y = r.y+1;
		
		GUI.color = Color.black;
		GUI.Label( l, s );

		GUI.color = Color.white;
		GUI.Label( r, s );
	}
	
	public static void Label( Rect r, string s, Color c, int alpha )
	{
		Rect l = r;
		l.x = r.x+1;
		l.y = r.y+1;
		Color black = Color.black;
		// Color alpha runs 0 to 1, so the int alpha only gives fully clear at 0 or fully opaque at
		// 1 or more.
		black.a = alpha;
		
		GUI.color = black;
		GUI.Label( l, s );
		
		black = c;
		black.a = alpha;
		GUI.color = black;
		GUI.Label( r, s );
	}
	
	public virtual void Main() {}
}
