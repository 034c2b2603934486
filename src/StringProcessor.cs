/*
 * Expands markup in display text: <br> becomes a newline and the name placeholders become the
 * girl's and player's names; null input returns null.
 */
using System;
using System.Text;
using UnityEngine;

[Serializable]
public class StringProcessor : MonoBehaviour
{
	public static string ProcessString( string s )
	{
		if( s != null )
		{
			string res = s.Replace("<br>", "\n" );
			
			// Girl Name:
			res = res.Replace( "<GirlName>", GirlAttributes.GetString( "Name" ) );
			
			// Player Name:
			res = res.Replace( "<PlayerName>", PlayerAttributes.GetFirstName() );
			
			return res;
		}
		return null;
	}
	
	// For the compiler
	public virtual void Main(){}
}
