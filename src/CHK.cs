/*
 * Logs an error when a condition fails, falling back to a generic message when the given one is
 * null or empty. Execution always continues.
 */
using UnityEngine;

[System.Serializable()]
public class CHK 
{
	public static void DO(bool b, string msg)
	{
		if(!b)
		{
			if(msg != null && msg.Length > 0)
				Debug.LogError(msg);
			else
				Debug.LogError("ConditionCheck error - check call stack");
		}
	}
	
	public static void DO(bool b)
	{
		DO(b, null);
	}
}
