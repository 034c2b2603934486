/*
 * Collects debug text during a frame and draws it once in the centred 320x480 area, clearing it
 * after each draw.
 */
using System;
using UnityEngine;

[Serializable]
public class OnScreenDebug
{	
	private static string s_CurrText = String.Empty;
	public static void AddText( string s )
	{
		s_CurrText += s;
	}
	public static void SetText( string s )
	{
		s_CurrText = s;
	}
	
	public static void DoGUI()
	{
		GUI.Label( new RelRect( 0, 0, 320, 480 ).GetRect(), s_CurrText );
		SetText( String.Empty );
	}
	
	
	// For the compiler
	public virtual void Main(){}
}
