/*
 * Holds one generated girl's appearance and personality, filled on Start by a
 * GirlAttributeGenerator on the same GameObject. MakeCurrent writes the fields to PlayerPrefs and
 * Load reads them back under matching key names. Every key gets the "GD_" prefix; colors take four
 * float keys and integer arrays take one numbered key per element.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GirlAttribTmp : MonoBehaviour
{
	/// <summary>
	/// Prepended to every key the helpers read or write; e.g. Name is stored under GD_Name.
	/// </summary>
	public static string KeyPrefix = "GD_";
	public int HudIndex;
	public string Name;
	public int EthnicGroup;
	public int HairColor;
	public Color HairColorRGB;
	public int SkinColor;
	public Color SkinColorRGB;
	public Color ClothesColorRGB;
	public Color LowerClothesColorRGB;
	public int UnderwearIndex;
	public int BuildIndex;
	public Array BodyPartIndices;
	public int Naughty;
	public int Funny;
	public int HealthConscious;
	public int Affectionate;
	public int Responsible;
	public int Smart;
	public int Caring;
	public int Affluent;
	public int Feminine;
	public int Sexy;
	public int DialogueTypeMask;
	public string Likes;
	public string Dislikes;
	public float Unfaithful;
	public float Bitchy;
	public float EasilyDetached;
	public bool GoldDigger;
	public bool Jealous;
	
	public GirlAttribTmp() //Constructor
	{
		// Starts with eight -1 entries; elements are boxed ints, as SaveIntArray requires.
		BodyPartIndices = new Array();
		int i = 8;
		while (i > 0)
		{
			BodyPartIndices.Add(-1);
			i--;
		}
	}
	
	public virtual void Start()
	{
		GenerateData();
	}
	
	public virtual void GenerateData()
	{
		// Needs a GirlAttributeGenerator component on the same GameObject; Generate fills this
		// instance's fields.
		GirlAttributeGenerator generator = GetComponent<GirlAttributeGenerator>();
		generator.Generate(this);
	}
	
	public static void SaveInt(string s, int val)
	{
		PlayerPrefs.SetInt(KeyPrefix + s, val);
	}
	
	/// <summary>
	/// A missing key reads as 0, the PlayerPrefs default.
	/// </summary>
	public static int LoadInt(string s)
	{
		return PlayerPrefs.GetInt(KeyPrefix + s);
	}
	
	public static void SaveBol(string s, bool val)
	{
		// Bools are stored as int keys, 1 for true and 0 for false.
		PlayerPrefs.SetInt(KeyPrefix + s, (val ? 1 : 0));
	}
	
	public static bool LoadBol(string s)
	{
		// Any nonzero stored value reads true; a missing key reads false.
		return PlayerPrefs.GetInt(KeyPrefix + s) != 0;
	}
	
	public static void SaveFlt(string s, float val)
	{
		PlayerPrefs.SetFloat(KeyPrefix + s, val);
	}
	
	public static float LoadFlt(string s)
	{
		return PlayerPrefs.GetFloat(KeyPrefix + s);
	}
	
	public static void SaveStr(string s, string val)
	{
		PlayerPrefs.SetString(KeyPrefix + s, val);
	}
	
	public static string LoadStr(string s)
	{
		return PlayerPrefs.GetString(KeyPrefix + s);
	}
	
	public static void SaveCol(string s, Color val)
	{
		// One float key per channel: e.g. HairColorRGB becomes GD_HairColorRGB_r, _g, _b and _a.
		PlayerPrefs.SetFloat(KeyPrefix + s + "_r", val.r);
		PlayerPrefs.SetFloat(KeyPrefix + s + "_g", val.g);
		PlayerPrefs.SetFloat(KeyPrefix + s + "_b", val.b);
		PlayerPrefs.SetFloat(KeyPrefix + s + "_a", val.a);
	}
	
	public static Color LoadCol(string s)
	{
		// Any channel whose key is missing loads as 0.
		return new Color(){
			r = PlayerPrefs.GetFloat(KeyPrefix + s + "_r"), 
			g = PlayerPrefs.GetFloat(KeyPrefix + s + "_g"), 
			b = PlayerPrefs.GetFloat(KeyPrefix + s + "_b"), 
			a = PlayerPrefs.GetFloat(KeyPrefix + s + "_a")
		};
	}
	
	public static void SaveIntArray(string s, Array a)
	{
		// Writes keys s_0, s_1 and so on, one per element, in index order.
		int i = 0;
		while (i < a.length)
		{
			// Elements must be boxed numbers for the unbox to succeed.
			PlayerPrefs.SetInt(KeyPrefix + s + "_" + i, RuntimeServices.UnboxInt32(a[i]));
			i++;
		}
	}
	
	public static Array LoadIntArray(string s)
	{
		// Reads consecutive numbered keys from _0 until the first missing one, so the length comes
		// from the stored keys; e.g. keys _0 to _7 give eight elements, and no keys give an empty
		// array.
		int i = 0;
		Array a = new Array();
		while (PlayerPrefs.HasKey(KeyPrefix + s + "_" + i))
		{
			a.Add(PlayerPrefs.GetInt(KeyPrefix + s + "_" + i));
			i++;
		}
		return a;
	}
	
	public virtual void MakeCurrent()
	{
		// Each key is the field's name, and Load must use exactly the same strings to read the
		// values back.
		SaveInt("HudIndex", HudIndex);
		SaveStr("Name", Name);
		SaveInt("EthnicGroup", EthnicGroup);
		SaveInt("HairColor", HairColor);
		SaveInt("HudIndex", HudIndex);
		SaveInt("SkinColor", SkinColor);
		SaveInt("BuildIndex", BuildIndex);
		SaveIntArray("BodyPartIndices", BodyPartIndices);
		SaveInt("SkinColor", SkinColor);
		SaveCol("HairColorRGB", HairColorRGB);
		SaveCol("SkinColorRGB", SkinColorRGB);
		SaveCol("ClothesColorRGB", ClothesColorRGB);
		SaveCol("LowerClothesColorRGB", LowerClothesColorRGB);
		SaveInt("UnderwearIndex", UnderwearIndex);
		SaveInt("Naughty", Naughty);
		SaveInt("Funny", Funny);
		SaveInt("HealthConscious", HealthConscious);
		SaveInt("Affectionate", Affectionate);
		SaveInt("Responsible", Responsible);
		SaveInt("Smart", Smart);
		SaveInt("Caring", Caring);
		SaveInt("Affluent", Affluent);
		SaveInt("Feminine", Feminine);
		SaveInt("Sexy", Sexy);
		SaveInt("DialogueTypeMask", DialogueTypeMask);
		SaveFlt("Unfaithful", Unfaithful);
		SaveFlt("Bitchy", Bitchy);
		SaveFlt("EasilyDetached", EasilyDetached);
		SaveBol("GoldDigger", GoldDigger);
		SaveBol("Jealous", Jealous);
		SaveStr("Likes", Likes);
		SaveStr("Dislikes", Dislikes);
	}
	
	public virtual void Load()
	{
		// Missing keys give PlayerPrefs defaults: 0 for ints and floats, an empty string, false
		// for bools.
		HudIndex = LoadInt("HudIndex");
		Name = LoadStr("Name");
		EthnicGroup = LoadInt("EthnicGroup");
		HairColor = LoadInt("HairColor");
		HudIndex = LoadInt("HudIndex");
		SkinColor = LoadInt("SkinColor");
		BuildIndex = LoadInt("BuildIndex");
		// Replaces the constructor's array, so its length is whatever was saved.
		BodyPartIndices = LoadIntArray("BodyPartIndices");
		SkinColor = LoadInt("SkinColor");
		HairColorRGB = LoadCol("HairColorRGB");
		SkinColorRGB = LoadCol("SkinColorRGB");
		Naughty = LoadInt("Naughty");
		Funny = LoadInt("Funny");
		HealthConscious = LoadInt("HealthConscious");
		Affectionate = LoadInt("Affectionate");
		Responsible = LoadInt("Responsible");
		Smart = LoadInt("Smart");
		Caring = LoadInt("Caring");
		Affluent = LoadInt("Affluent");
		Feminine = LoadInt("Feminine");
		Sexy = LoadInt("Sexy");
		DialogueTypeMask = LoadInt("DialogueTypeMask");
		Unfaithful = LoadFlt("Unfaithful");
		Bitchy = LoadFlt("Bitchy");
		EasilyDetached = LoadFlt("EasilyDetached");
		GoldDigger = LoadBol("GoldDigger");
		Jealous = LoadBol("Jealous");
		Likes = LoadStr("Likes");
		Dislikes = LoadStr("Dislikes");
	}
	
	public virtual void Main()
	{
	}
}
