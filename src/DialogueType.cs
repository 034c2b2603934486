/*
 * Maps a dialogue-type bit mask to a type index, looks up that index's display text through Config
 * under a "Type_" key, and picks random non-average type indices.
 */
using System;
using UnityEngine;

[Serializable]
public class DialogueType
{
	public DialogueType() //Constructor
	{
	}
	
	public static int Index_Average;
	public static int Index_Hippie = 1;
	public static int Index_Ghetto = 2;
	public static int Index_Diva = 3;
	public static int Index_PrudeGeek = 4;
	public static int Index_Alpha = 5;
	public static int Index_Count = 6;
	public static int Mask_Average = 1;
	public static int Mask_Hippie = 2;
	public static int Mask_Ghetto = 4;
	public static int Mask_Diva = 8;
	public static int Mask_PrudeGeek = 16;
	public static int Mask_Alpha = 32;
	
	/// <summary>
	/// Checks bits in a fixed order (Hippie, Ghetto, Diva, PrudeGeek, Alpha), so a mask with
	/// several bits returns the first match; e.g. mask 10 (Hippie 2 plus Diva 8) gives 1. Mask 0,
	/// or only Mask_Average, gives Index_Average.
	/// </summary>
	public static int TypeMaskToIndex(int mask)
	{
		if ((Mask_Hippie & mask) != 0)
		{
			return Index_Hippie;
		}
		if ((Mask_Ghetto & mask) != 0)
		{
			return Index_Ghetto;
		}
		if ((Mask_Diva & mask) != 0)
		{
			return Index_Diva;
		}
		if ((Mask_PrudeGeek & mask) != 0)
		{
			return Index_PrudeGeek;
		}
		if ((Mask_Alpha & mask) != 0)
		{
			return Index_Alpha;
		}
		return Index_Average;
	}
	
	public static string MaskToString(int mask)
	{
		return Config.GetString("Type_" + TypeMaskToIndex(mask));
	}
	
	public static string CurrentCharactersTypeAsString()
	{
		return DialogueType.MaskToString(GirlAttributes.GetDialogueTypeMask());
	}
	
	/// <summary>
	/// Unity's integer Range excludes its maximum, so this returns 1 to 5 and never Index_Average.
	/// </summary>
	public static int GenerateRandom()
	{
		return UnityEngine.Random.Range(1, Index_Count);
	}
}
