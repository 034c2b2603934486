/*
 * Requests an upsell level from a web endpoint, caches it in PlayerPrefs, and returns the stored
 * value, substituting 5 when it lies outside 1 to 12.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class LevelChecker
{
	[NonSerialized]
	private static UnityEngine.WWW s_WWW;
	
	private static bool UpdateWWW()
	{
		if (RuntimeServices.EqualityOperator(s_WWW, null))
		{
			s_WWW = new UnityEngine.WWW("http://upsell-control.example/levelcheck");
		}
		// Until the request finishes, GetUpsellLevel reads whatever was stored earlier.
		if (s_WWW.isDone)
		{
			int level = 5;
			try
			{
				level = UnityBuiltins.parseInt(s_WWW.text);
			}
			catch (Exception e)
			{
				UnityEngine.Debug.Log(e);
			}
			if (level > 12)
			{
				level = 12;
			}
			if (level > 1)
			{
				UnityEngine.PlayerPrefs.SetInt("mvupselllevel", level);
			}
		}
		return false;
	}
	
	public static int GetUpsellLevel()
	{
		UpdateWWW();
		int value = UnityEngine.PlayerPrefs.GetInt("mvupselllevel");
		// An unset key reads as 0, so it falls back to 5.
		if (value <= 0 || value > 12)
		{
			value = 5;
		}
		return value;
	}
}
