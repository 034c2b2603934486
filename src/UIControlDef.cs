/*
 * Alignment2D defines bit flags for horizontal and vertical alignment and parses them from text.
 * UIControlDef is a plain data record describing one control. Each value is paired with a has_
 * flag that tells readers such as UIControl.Setup whether it was supplied, and unset values keep
 * their defaults. DebugText formats most of the fields into a single line.
 */
using System;
using UnityEngine;

[Serializable()]
public 
class Alignment2D
{
	/// <summary>
	/// Each flag is a distinct bit, so flags can be OR-ed together. Invalid (0) means no flags are
	/// set.
	/// </summary>
	public static int HCentre = 1;
		public static int VCentre = 2;
		public static int Left = 4;
		public static int Right = 8;
		public static int Top = 16;
		public static int Bottom = 32;
		
		public static int Invalid = 0;
		
		/// <summary>
		/// Uses a case-sensitive substring search. "top hcentre" gives 16|1 = 17, while "Left" or
		/// "center" match nothing and give 0.
		/// </summary>
		public static int FromString(string s)
		{
			int i = 0;
			if (s.IndexOf("left")!=-1) i|=Left;
			if (s.IndexOf("hcentre")!=-1) i|=HCentre;
			if (s.IndexOf("vcentre")!=-1) i|=VCentre;
			if (s.IndexOf("right")!=-1) i|=Right;
			if (s.IndexOf("top")!=-1) i|=Top;
			if (s.IndexOf("bottom")!=-1) i|=Bottom;
			return i;
		}
	
}

[Serializable()]
public
class UIControlDef
{

	public bool has_Name;
	public string Name;
	public bool has_TextureName;
	public string TextureName;
	
	public bool has_ZOffset;
	public float ZOffset;
	
	public bool has_Type;
	public string Type;
	
	public bool has_UVs_Normal;
	public Vector4 UVs_Normal;
	public bool has_UVs_Ghost;
	public Vector4 UVs_Ghost;
	public bool has_UVs_Down;
	public Vector4 UVs_Down;
	
	public bool has_Size;
	public Vector2 Size;
	
	public bool has_PreferredPos;
	public Vector2 PreferredPos;
	
	public bool has_IPadPos;
	public Vector2 IPadPos;
	
	public bool has_Text;
	public string Text;

	public bool has_FontName;
	public string FontName;
	
	public bool has_FontSize;
	public int FontSize;
	
	public bool has_CharsPerLine;
	public int CharsPerLine;
	
	public bool has_Colour;
	public Vector4 Colour;
	
	public bool has_TextAlign;
	public int TextAlign;
	
	public bool has_Align;
	public int Align;
	
	public bool has_DoubleText;
	public int UseDoubleText;
	
	public bool has_UVDisplacement;
	public Vector2 UVDisplacement;
	
	public UIControlDef()
	{
		// Colour defaults to opaque white, so a def without has_Colour still holds (1,1,1,1).
		Colour = new Vector4(1,1,1,1);
	}

	/// <summary>
	/// Prints values whether or not their has_ flag is set, and leaves out TextureName and
	/// FontSize.
	/// </summary>
	public virtual string DebugText()
	{
		string s = String.Empty;

		s+="Name("+Name+") ";
		s+="Type("+Type+") ";
		s+="UVs_Normal("+UVs_Normal+") ";
		s+="UVs_Ghost("+UVs_Ghost+") ";
		s+="UVs_Down("+UVs_Down+") ";
		s+="Size("+Size+") ";
		s+="PreferredPos("+PreferredPos+") ";
		s+="IPadPos("+IPadPos+") ";
		s+="zOffset("+ZOffset+") ";
		
		s+="Text("+Text+") ";
		s+="FontName("+FontName+") ";
		s+="CharsPerLine("+CharsPerLine+") ";
		s+="Colour("+Colour+") ";
		s+="TextAlign("+TextAlign+") ";
		s+="UseDoubleText("+UseDoubleText+") ";
		s+="UVDisplacement("+UVDisplacement+") ";
		
		return s;
	}
}
