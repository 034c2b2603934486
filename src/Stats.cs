/*
 * Keeps lifetime play counters in PlayerPrefs, each under its stat name prefixed with "Stats_",
 * through GetInt and SetInt. Increment and the Add methods read, add and write back with checked
 * arithmetic, so overflow throws instead of wrapping. GetSummary_Left and GetSummary_Right build
 * matching newline-separated label and value columns that are shown side by side. Both use a
 * shorter list when Build.IsMVB() is true. Reset writes 0 to the keys it lists.
 */
using System;
using UnityEngine;

[Serializable()]
public 
class Stats
{
	public static void AddGirlDated()
	{
		Increment("GirlsDated");
	}
	
	public static int GetGirlsDated()
	{
		return GetInt("GirlsDated");
	}
	
	public static void AddTellSomeone()
	{
		Increment("PeopleTold");
	}
	
	public static int GetTellSomeoneCount()
	{
		return GetInt("PeopleTold");
	}
	
	public static void AddDayDated()
	{
		Increment("DaysDated");
	}
	
	public static void AddMoneyEarned(int m)
	{
		// If the sum overflows an int, OverflowException is thrown before SetInt runs, so the
		// stored total is left unchanged.
		int a = checked(GetInt("MoneyEarned") + m);
		SetInt("MoneyEarned",a);
	}
	
	public static void AddMoneySpent(int m)
	{
		int a = checked(GetInt("MoneySpent") + m);
		SetInt("MoneySpent",a);
	}
	
	public static void AddTimeGotDumped()
	{
		Increment("TimesGotDumped");
	}

	public static void AddGirlFallenInLove()
	{
		Increment("GirlsFallenInLove");
	}
	
	public static void AddShaken()
	{
		Increment("Shaken");
	}
	
	public static int GetShakenTimes()
	{
		return GetInt("Shaken");
	}
	
	/// <summary>
	/// Paired with ClearBlondesInARow, which sets the count back to 0. The brunette and red-hair
	/// counters below follow the same pattern.
	/// </summary>
	public static void AddBlondeInARow()
	{
		Increment("BlondesInARow");
	}
	
	public static int GetBlondesInARow()
	{
		return GetInt("BlondesInARow");
	}
	
	public static void ClearBlondesInARow()
	{
		SetInt("BlondesInARow",0);
	}
	
	public static void AddBrunetteInARow()
	{
		Increment("BrunettesInARow");
	}
	
	public static int GetBrunettesInARow()
	{
		return GetInt("BrunettesInARow");
	}
	
	public static void ClearBrunettesInARow()
	{
		SetInt("BrunettesInARow",0);
	}
	
	public static void AddRedHairInARow()
	{
		Increment("RedHairInARow");
	}
	
	public static int GetRedHairInARow()
	{
		return GetInt("RedHairInARow");
	}
	
	public static void ClearRedHairInARow()
	{
		SetInt("RedHairInARow",0);
	}
	
	public static void AddBreakup()
	{
		Increment("Breakups");
	}
	
	public static int GetBreakupCount()
	{
		return GetInt("Breakups");
	}
	
	public static int GetSexyDances()
	{
		return GetInt("SexyDances");
	}
	
	
	public static int MaxLostLevel()
	{
		return GetInt("MaxLostLevel");
	}
	
	public static void UpdateMaxLostLevel(int i)
	{
		// Only ever raises the stored maximum. With 3 stored, i=2 leaves 3 and i=5 writes 5. A
		// missing key reads as 0, so i of 0 or less is never written.
		if ( MaxLostLevel() < i )
			SetInt("MaxLostLevel", i );
	}
	
	public static string GetSummary_Left()
	{
		// Each label must sit at the same position as its value in GetSummary_Right. The MVB list
		// has 13 lines and the other list has 16.
		if (Build.IsMVB()) return "Boyfriends dated \n"
				   +"Days dated \n"
				   +"Total money earned \n"
				   +"Total money spent \n"
				   +"Times you got dumped \n"
				   +"Boyfriends dumped \n"
				   +"Times you reached love \n"
				   +"Times you apologized \n"
				   +"You and him were naughty \n"
				   +"Kisses given \n"
				   +"Times you made out \n"
				   +"Breakups\n"
				   +"Shaken";

		return "Girls dated \n"
			   +"Days dated \n"
			   +"Total money earned \n"
			   +"Total money spent \n"
			   +"Times you got dumped \n"
			   +"Girls you dumped \n"
			   +"Times you reached love \n"
			   +"Times you apologized \n"
			   +"Flirty spanks \n"
			   +"Total sexy dances \n"
			   +"Strip clubs visited \n"
			   +"You and her were naughty \n"
			   +"Kisses given \n"
			   +"Times you made out \n"
			   +"Breakups\n"
			   +"Shaken";
	}
	
	public static string GetSummary_Right()
	{
		// Keys that were never written read as 0, so a fresh install shows 0 on every line.
		if (Build.IsMVB()) return ""+GetInt("GirlsDated")+"\n"
				   +GetInt("DaysDated")+"\n"
				   +GetInt("MoneyEarned")+"\n"
				   +GetInt("MoneySpent")+"\n"
				   +GetInt("TimesGotDumped")+"\n"
				   +GetInt("BreakupAttempts")+"\n"
				   +GetInt("GirlsFallenInLove")+"\n"
				   +GetInt("TimesApologized")+"\n"
				   +GetInt("TimeNaughty")+"\n"
				   +GetInt("KissesGiven")+"\n"
				   +GetInt("MakeOut")+"\n"
				   +GetInt("Breakups")+"\n"
				   +GetInt("Shaken");
		return ""+GetInt("GirlsDated")+"\n"
			   +GetInt("DaysDated")+"\n"
			   +GetInt("MoneyEarned")+"\n"
			   +GetInt("MoneySpent")+"\n"
			   +GetInt("TimesGotDumped")+"\n"
			   +GetInt("BreakupAttempts")+"\n"
			   +GetInt("GirlsFallenInLove")+"\n"
			   +GetInt("TimesApologized")+"\n"
			   +GetInt("TotalFlirtySpanks")+"\n"
			   +GetInt("SexyDances")+"\n"
			   +GetInt("StripClubsVisited")+"\n"
			   +GetInt("TimeNaughty")+"\n"
			   +GetInt("KissesGiven")+"\n"
			   +GetInt("MakeOut")+"\n"
			   +GetInt("Breakups")+"\n"
			   +GetInt("Shaken");
	}

	/// <summary>
	/// Writes 0 rather than deleting keys; through GetInt this reads the same as a missing key.
	/// </summary>
	public static void Reset()
	{
		SetInt("GirlsDated",0);
		SetInt("DaysDated",0);
		SetInt("MoneyEarned",0);
		SetInt("MoneySpent",0);
		SetInt("TimesGotDumped",0);
		SetInt("BreakupAttempts",0);
		SetInt("GirlsFallenInLove",0);
		SetInt("TimesApologized",0);
		SetInt("TotalFlirtySpanks",0);
		SetInt("SexyDances",0);
		SetInt("StripClubsVisited",0);
		SetInt("TimeNaughty",0);
		SetInt("KissesGiven",0);
		SetInt("MakeOut",0);
		SetInt("DonateBlood",0);
		SetInt("VolunteerWorks",0);
		SetInt("Shaken",0);
		SetInt("BlondesInARow",0);
		SetInt("Breakups",0);
	}
	
	/// <summary>
	/// Accepts any stat name. An unknown name starts from 0, so the first call stores 1.
	/// </summary>
	public static void Increment(string stat)
	{
		SetInt(stat,checked(GetInt(stat)+1));
	}
	
	private static int GetInt(string stat)
	{
		// PlayerPrefs.GetInt returns 0 when the key does not exist.
		return PlayerPrefs.GetInt("Stats_"+stat);
	}
	
	private static void SetInt(string stat,int i)
	{
		// Nothing in this class calls PlayerPrefs.Save.
		PlayerPrefs.SetInt("Stats_"+stat,i);
	}
}
