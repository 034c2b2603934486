/*
 * Keeps twenty achievement rules in slots 0 to 19, where each slot index is the achievement
 * number. Update builds the table on its first call, asks each rule whether it is met, and awards
 * it. Awarding writes a PlayerPrefs flag and queues the index for callers to pop in order. An
 * awarded slot is set to null, so a rule fires at most once. Rules already awarded in earlier
 * sessions are never stored. Titles, descriptions and icon paths are all looked up by the same
 * index.
 */
using System;

using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Achievements {

	public static Array s_Achievements = new Array ();
	
	public static Array s_AwardedAchievements = new Array ();
	
	public static bool s_Initialised;
	
	public static void Initialise () {
		AddAchievement (new Achievement_LoveAndPeace (), 0);
		// Slot 1 holds a different rule depending on Build.IsMVG.
		if (Build.IsMVG())
			AddAchievement (new Achievement_PrivateDancer (), 1);
		else
			AddAchievement (new Achievement_PlayingWithFire (), 1);
		AddAchievement (new Achievement_BlondesAreMoreFun (), 2);
		AddAchievement (new Achievement_BrunettesDoItBetter (), 3);
		AddAchievement (new Achievement_FamilyMan (), 4);
		AddAchievement (new Achievement_MasterAndServant (), 5);
		AddAchievement (new Achievement_ClassAct (), 6);
		AddAchievement (new Achievement_ThugLove (), 7);
		AddAchievement (new Achievement_LoveLost (), 8);
		AddAchievement (new Achievement_PuppyLove (), 9);
		AddAchievement (new Achievement_ShesAKeeper (), 10);
		AddAchievement (new Achievement_TogetherForever (), 11);
		AddAchievement (new Achievement_TellSomeone (), 12);
		AddAchievement (new Achievement_ShakenNotStirred (), 13);
		AddAchievement (new Achievement_UnstableRelationship (), 14);
		AddAchievement (new Achievement_VirtualAbuse (), 15);
		AddAchievement (new Achievement_ThreesCompany (), 16);
		AddAchievement (new Achievement_LaborOfLove (), 17);
		AddAchievement (new Achievement_HeartBreaker (), 18);
		AddAchievement (new Achievement_Heartless (), 19);
	}
	
	
	/// <summary>
	/// Pads the list with nulls so idx is in range: idx 5 on a list of length 3 adds three nulls.
	/// Already awarded achievements leave their slot null.
	/// </summary>
	static void AddAchievement (Achievement p, int idx) {
		while (s_Achievements.length < idx+1) {
			s_Achievements.Add (null);
		}
		if (!IsAwarded (idx)) {
			s_Achievements [idx] = p;
		} 
	}
		
	
	/// <summary>
	/// A missing key reads as 0, so an achievement that was never awarded reports false.
	/// </summary>
	public static bool IsAwarded (int n) {
		return PlayerPrefs.GetInt ("achievement_awarded_" + n) == 1;
	}
	
	/// <summary>
	/// The editor unlocks together with achievement 10, the level-25 rule.
	/// </summary>
	public static bool IsEditorEnabled () {
		return IsAwarded(10);
	}
	
	public static void Award (int n) {
		s_AwardedAchievements.Add (n);
		PlayerPrefs.SetInt ("achievement_awarded_" + n, 1);
	}

	public static bool HasAwardedAchievements () {
		return s_AwardedAchievements.length > 0;
	}
	
	/// <summary>
	/// Callers must check HasAwardedAchievements first; the oldest award comes out first.
	/// </summary>
	public static int PopAwardedAchievement () {
		int res = (int)s_AwardedAchievements[0];
		s_AwardedAchievements.RemoveAt (0);
		return res;
	} 
	
	public static bool Update () {
		if (!s_Initialised) {
			Initialise ();
			s_Initialised = true;
		}
		for (int i = 0; i < s_Achievements.length; i++) {
			Achievement p = (Achievement)s_Achievements[i];
			if (p != null && p.Update ()) {
				// Clearing the slot before Award stops the same rule from firing again on the next
				// frame.
				s_Achievements[i] = null;
				Award (i);
			} 
		}
		return true;
	}
	
	public static string GetAchievementTitle (int i) {
		return Config.GetString ("achievement_title_" + i);
	}
	
	public static string GetAchievementDescription (int i) {
		return Config.GetString ("achievement_descr_" + i);
	}
	
	public static string GetAchievementTextureName (int i) {
		string result = "specific/textures/achievements/icons/ach_" + i;
		if (Build.UseHighResHUD())
			result += "_ipad";
		return result;
	}
}
