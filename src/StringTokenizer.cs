using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class StringTokenizer
{
	private Array m_Tokens;
	
	public StringTokenizer( string str, string separator )
	{
		m_Tokens = this.Tokenize( str, separator );	
	}
	
	public virtual int Count() {  return m_Tokens.length; }	
	public virtual string Token( int idx )
	{
		// Negative indexes are not caught here.
		if( idx < m_Tokens.length )
		{
			return m_Tokens[ idx ] as string;	
		}
		return null;
	}
	
	/// <summary>
	/// Plain split: tokens keep their spaces and empty tokens are kept, so "" gives one token.
	/// </summary>
	public virtual Array Tokenize( string str, string separator )
	{
		Array tokens = new Array();
		foreach( string token in str.Split( new string[] { separator }, StringSplitOptions.None ) )
			tokens.Add( token );
		return tokens;
	}
	
	// For the compiler
	public virtual void Main(){}

}
