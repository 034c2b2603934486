/*
 * Reads and writes settings in PlayerPrefs under a conf_ prefix, the same prefix
 * ConfigLineProcessor writes parsed values to. Missing ints read as 0 and missing strings as
 * empty.
 */
using UnityEngine;

[System.Serializable()]
public class Config 
{
	private static string VariablePrefix = "conf_";

	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(VariablePrefix + key);
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(VariablePrefix + key);
	}

	public static void SetInt(string key, int val)
	{
		PlayerPrefs.SetInt(VariablePrefix + key, val);
	}

	public static void SetString(string key, string val)
	{
		PlayerPrefs.SetString(VariablePrefix + key, val);
	}
}
