/*
 * Reads and writes player values in PlayerPrefs. Attribute keys get a PA_ prefix, while the first
 * name uses an unprefixed key.
 */
using System;

using UnityEngine;

[System.Serializable]
public class PlayerAttributes
{
	public PlayerAttributes ()
	{
	}

	public static void ResetMoney()
	{
		// Starting money is 170 plus 10 per Wealth point; for example, Wealth 3 gives 200.
		SetMoney( 170 + GetInt("Wealth")*10);
	}

	public static int GetInt(string key)
	{
		// A key that was never set reads as 0, which is PlayerPrefs' default.
		return PlayerPrefs.GetInt("PA_"+key);
	}
	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt("PA_"+key, value);
	}

	public static string GetFirstName()
	{
		return PlayerPrefs.GetString("FirstName");
	}

	public static void SetFirstName(string s)
	{
		PlayerPrefs.SetString("FirstName", s);
	}

	public static int GetMoney()
	{
		return GetInt ("Money");
	}

	public static void SetMoney(int amount)
	{
		SetInt ("Money", amount);
	}

	public static void DeductMoney(int amount)
	{
		int val = GetMoney ();
		val -= amount;
		SetMoney (val);
	}

	public virtual void Main()
	{

	}
}
