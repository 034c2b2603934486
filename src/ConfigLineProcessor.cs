/*
 * Stores each parsed key/value in PlayerPrefs under the prefix that Config reads back.
 */
using UnityEngine;

[System.Serializable()]
public class ConfigLineProcessor : LineProcessor
{
	public string VariablePrefix;
	public ConfigLineProcessor()
	{
		VariablePrefix = "conf_";
	}
	
	public override bool ProcessFloat (string key, float number)
	{
		// Numbers are rounded to ints because Config reads only ints. For example, 2.5 becomes 2
		// (ties round to even) and 0.7 becomes 1.
		int i = Mathf.RoundToInt(number);
		PlayerPrefs.SetInt(VariablePrefix + key, i);
		return true;
	}

	public override bool ProcessString (string key, string s)
	{
		PlayerPrefs.SetString(VariablePrefix + key, s);
		return true;
	}
}
