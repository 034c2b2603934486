using System;
using System.Linq;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class StringUtils
{
	/// <summary>
	/// Parses a 2D vector from a string.
	/// </summary>
	/// <returns>
	/// The parsed v.
	/// </returns>
	/// <param name='s'>
	/// The string to parse (ex: "(100,200)" or "[100,200]" etc).
	/// </param>
	public static Vector2 ParseVec2( string s )
	{
		Array stuff = BreakDownVector( s );
		// Extra parts past the needed count are ignored; fewer throw with the input in the
		// message.
		if( stuff == null  || stuff.length < 2 )
		{
			throw new Exception("Error parsing vector 2 string '" + s + "'");
		}
		return new Vector2( Convert.ToSingle( stuff[ 0 ] ), Convert.ToSingle( stuff[ 1 ] ) );
	
	}
	
	/// <summary>
	/// Parses a 4D vector from a string.
	/// </summary>
	/// <returns>
	/// The parsed v.
	/// </returns>
	/// <param name='s'>
	/// The string to parse (ex: "(3.0,4.0,3.5,9.9)" or "[3,4,3.5,9.9]" etc).
	/// </param>
	public static Vector4 ParseVec4( string s )
	{
		Array stuff = BreakDownVector( s );
		if( stuff == null || stuff.length < 4 )
		{
			throw new Exception("Error parsing vector 4 string '" + s + "'");
		}
		return new Vector4( Convert.ToSingle( stuff[ 0 ] ), Convert.ToSingle( stuff[ 1 ] ), Convert.ToSingle( stuff[ 2 ] ), Convert.ToSingle( stuff[ 3 ] ) );
	}
	
	/// <summary>
	/// Parses a 3D vector from a string.
	/// </summary>
	/// <returns>
	/// The parsed v.
	/// </returns>
	/// <param name='s'>
	/// The string to parse (ex: "(2.0,3.5,9.9)" or "[2,3.5,9.9]" etc).
	/// </param>
	public static Vector3 ParseVec3( string s )
	{
		Array stuff = BreakDownVector( s );
		if( stuff == null || stuff.length < 3 )
		{
			throw new Exception("Error parsing vector 3 string '" + s + "'");
		}
		return new Vector3( Convert.ToSingle( stuff[ 0 ] ), Convert.ToSingle( stuff[ 1 ] ), Convert.ToSingle( stuff[ 2 ] ) );
	}
	/// <summary>
	/// Breaks "(a,b)" or "[a,b,c]" into its numbers, boxed as float (invariant culture); null when
	/// one part is not a number.
	/// </summary>
	public static Array BreakDownVector( string s )
	{
		Array parts = new Array();
		foreach( string part in s.Trim().Trim( '(', ')', '[', ']' ).Split( ',' ) )
		{
			float f;
			if( !float.TryParse( part, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f ) )
				return null;
			parts.Add( f );
		}
		return parts;
	}
	public virtual void Main() {}
}
