/*
 * Keeps the selected cheat name in PlayerPrefs. A cheat counts as active only when it matches that
 * name and the static switch, which Build.InitialiseBuild sets, is on.
 */
using UnityEngine;

[System.Serializable()]
public class Cheats 
{
	private static bool s_Enabled = true;

	public static void EnableCheats(bool b)
	{
		s_Enabled = b;
	}

	public static bool IsCheat(string str)
	{
		return (str == "Casanova" ||
			str == "SmoothOperator" ||
			str == "MyLilSecret" ||
			str == "GreenPeace" ||
			str == "LilWeezy" ||
			str == "MrMoneyBags" ||
			str == "FamilyMan" ||
			str == "IdiotServant" ||
			str == "SirMike" ||
			str == "SirWilliam");
	}

	public static void ClearCheats()
	{
		PlayerPrefs.SetString("SelectedCheat", string.Empty);
	}

	public static void SetCheat(string str)
	{
		PlayerPrefs.SetString("SelectedCheat", str);
	}

	public static string GetCheat()
	{
		return PlayerPrefs.GetString("SelectedCheat");
	}

	public static bool IsCheatEnabled(string cheat)
	{
		if(s_Enabled == true)
		{
			// Only one cheat can be selected at a time. IsCheat is not consulted here, so any
			// stored string equal to the argument counts.
			return (cheat == PlayerPrefs.GetString("SelectedCheat"));
		}

		return false;
	}
}
