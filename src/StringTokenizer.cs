using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public partial class StringTokenizer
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
	
	// For the compiler
	public virtual void Main(){}

}
