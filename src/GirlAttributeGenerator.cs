/*
 * Builds a random girl profile by filling a GirlAttribTmp in place from random draws, PlayerPrefs
 * choices, Config tables and enabled cheats. Generate fixes the order the steps depend on. Ethnic
 * traits set HairColor, SkinColor and EthnicGroup, which the name and colour steps read. The
 * dialogue type mask feeds the mesh exclusion check during body part selection, and the colour
 * step reads body part slots 3 and 5. Exclusion rules are parsed from Config once and cached in a
 * static field that every instance shares.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GirlAttributeGenerator : MonoBehaviour
{

	public virtual void Main()
	{
	}

	public virtual void Generate( GirlAttribTmp girl )
	{
		GenerateEthnicTraits( girl );
		GenerateDialogueType( girl );
		GenerateBodyParts( girl );
		GenerateName( girl );
		GenerateRGBValues( girl );
		GenerateHiddenAttributes( girl );
		GeneratePersonalityAttributes( girl );
	}
	
	public virtual void GenerateDialogueType(GirlAttribTmp girl)
	{
		// The final mask keeps the average bits and adds one bit for the chosen type, so typeIndex
		// 2 gives Mask_Average | 4.
		int mask = DialogueType.Mask_Average;
		
		int typeIndex = DialogueType.GenerateRandom();
		// The player's preference picks the type: 0 splits evenly between Alpha and Diva, 1 forces
		// Ghetto, and 2 splits between PrudeGeek and Hippie. A value of 3, or any other value,
		// keeps the random draw.
		int personalityType = PlayerPrefs.GetInt("GTA_PersonalityType");
		
		switch(personalityType)
		{
		case 0:
			if (Random.value <= 0.5f)
			{
				typeIndex = DialogueType.Index_Alpha;
			}
			else 
			{
				typeIndex = DialogueType.Index_Diva;
			}
			break;
			
		case 1:
			typeIndex = DialogueType.Index_Ghetto;
			break;
			
		case 2:
			if (Random.value <= 0.5f)
			{
				typeIndex = DialogueType.Index_PrudeGeek;
			}
			else
			{
				typeIndex = DialogueType.Index_Hippie;
			}
			break;
			
		case 3:
		default:
			break;
		}
		
		// Hack to force a particular type
		if (Cheats.IsCheatEnabled("GreenPeace"))
			typeIndex = DialogueType.Index_Hippie;
		
		if (Cheats.IsCheatEnabled("LilWeezy"))
			typeIndex = DialogueType.Index_Ghetto;
		
		if (Cheats.IsCheatEnabled("MrMoneyBags"))
			typeIndex = DialogueType.Index_Diva;
		
		if (Cheats.IsCheatEnabled("FamilyMan"))
			typeIndex = DialogueType.Index_PrudeGeek;
		
		// Each enabled cheat overwrites typeIndex in turn, so when several are on, the last one
		// checked here decides the type.
		if (Cheats.IsCheatEnabled("IdiotServant"))
			typeIndex = DialogueType.Index_Alpha;
		
		// Add the current one
		mask = mask | (1 << typeIndex);
		
		girl.DialogueTypeMask = mask;
		
		// Both lists use the same type index, reading keys such as Likes_2 and Dislikes_2.
		girl.Likes = GenerateLikesDislikes(girl, typeIndex, "Likes_");
		girl.Dislikes = GenerateLikesDislikes(girl, typeIndex, "Dislikes_");
	}
	
	public virtual string GenerateLikesDislikes(GirlAttribTmp girl, int Type, string ConfigStr)
	{
		// Splits a comma-separated list and draws two entries with replacement. If the second draw
		// repeats the first it is dropped, so the result holds one or two trimmed entries joined
		// by a comma and a space.
		string s = Config.GetString(ConfigStr + Type);
		StringTokenizer t = new StringTokenizer(s, ",");
		
		s = "";
		
		for(int i=0; i<2; ++i)
		{
			int r = Random.Range(0, t.Count());
			string ts = t.Token(r);
			
			ts = ts.Trim();
			if (s != ts)
			{
				if (s.Length > 0)
					s = s + ", ";
				
				s = s + ts;
			}
		}
		
		return s;
	}
    
    /// <summary>
    /// Filled on the first GetExclusionRules call and reused afterwards without rereading Config.
    /// </summary>
    static private Array s_ExclusionRules;
    
	public virtual Array GetExclusionRules()
	{
		if (s_ExclusionRules != null)
			return s_ExclusionRules;
		
		Array rules = new Array();
		int i = 0;
	
		// Keys are read from MeshExclusionRule_0 upward until the first empty one, so a gap in the
		// numbering ends the list.
		while(true)
		{
			string meshes = Config.GetString("MeshExclusionRule_" + i);
			
			if (meshes == string.Empty || meshes.Length == 0)
				break;
			
			Array rule = StringUtils.BreakDownVector(meshes);
			rules.Add(rule);
			
			++i;
		}
		
		s_ExclusionRules = rules;
		return rules;
	}
	
	public virtual bool IsAllowedByExclusionRule(int CharacterType, int BodyPartIndex, int MeshIndex)
	{
		Array rules = GetExclusionRules();
		
		for(int i=0; i<rules.length; ++i)
		{
			Array rule = (Array) rules[i];
			
			// Each rule lists character type, body part index and mesh index in that order. For
			// example, rule (1, 3, 0) bars mesh 0 for part 3 on type 1, and only an exact match of
			// all three returns false.
			CHK.DO(rule.length == 3, "Invalid mesh exclusion rule!!");
			
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(rule[0], CharacterType) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(rule[1], BodyPartIndex) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(rule[2], MeshIndex))
				return false;
		}
		
		return true;
	}
	
	public virtual void GenerateBodyParts(GirlAttribTmp girl)
	{
        // The build index is fixed at 0, so parts that use builds read keys like
        // BodyPartCount_0_4.
        girl.BuildIndex = 0;

		girl.BodyPartIndices.Clear();
		
		int bodyCount = Config.GetInt("BodyPartCount");

        for (int i = 0; i < bodyCount; i++)
        {
            int count = -1;
            
			if (Config.GetInt("BodyPartUseBuild_" + i) == 1)
                count = Config.GetInt("BodyPartCount_" + girl.BuildIndex + "_" + i);
			else
                count = Config.GetInt("BodyPartCount_" + i);
			
			// Parts whose count is zero or less keep -1, meaning no mesh was chosen.
			int meshIndex = -1;
			
			if (count > 0)
			{
				bool allowed = false;
				
				while(!allowed)
				{
					// Redraws until the exclusion rules allow this mesh for the girl's dialogue
					// type.
					meshIndex = Random.Range(0, count);
					allowed = IsAllowedByExclusionRule(DialogueType.TypeMaskToIndex(girl.DialogueTypeMask), i, meshIndex);
				}
			}
			
			girl.BodyPartIndices.Add(meshIndex);
		}

		// This second pass runs after every slot is filled, so a link may point forward. When
		// BodyPartLink_i is not -1, slot idx takes slot i's mesh so the linked parts match.
		for (int i = 0; i < bodyCount; i++)
		{
			int idx = Config.GetInt("BodyPartLink_" + i);
			
			if (idx > -1)
				girl.BodyPartIndices[idx] = girl.BodyPartIndices[i];
		}

        // Integer Random.Range excludes the upper bound, giving 0 to 3.
        girl.UnderwearIndex = Random.Range(0, 4);
    }
	
	public virtual void GenerateHiddenAttributes(GirlAttribTmp girl)
	{
        // Random.value spans 0 to 1, so these land in 0..0.4, 0..0.25 and 0..0.05. Jealous is true
        // about one time in five and GoldDigger about one in ten.
        girl.Unfaithful		= 0.4f	* Random.value;
        girl.Bitchy			= 0.25f * Random.value;
        girl.EasilyDetached	= 0.05f * Random.value;
        girl.Jealous		= Random.value < 0.2f;
        girl.GoldDigger		= Random.value < 0.1f;
	}
	
	public virtual int GeneratePersonalityAttribute(string s)
	{
		// Half the time this returns a random 0 to 4; otherwise it returns the value saved under
		// the given PlayerPrefs key.
		if(Random.value <= 0.5f) {
			return Random.Range(0,5);
		}	

		return PlayerPrefs.GetInt(s);
	}

	public virtual void GeneratePersonalityAttributes(GirlAttribTmp girl)
	{
		girl.Naughty         = GeneratePersonalityAttribute("GA_Naughty");
		girl.Funny           = GeneratePersonalityAttribute("GA_Funny");
		girl.HealthConscious = GeneratePersonalityAttribute("GA_HealthConscious");
		girl.Affectionate    = GeneratePersonalityAttribute("GA_Affectionate");
		girl.Responsible     = GeneratePersonalityAttribute("GA_Responsible");
		girl.Smart           = GeneratePersonalityAttribute("GA_Smart");
		girl.Caring          = GeneratePersonalityAttribute("GA_Caring");
		girl.Affluent        = GeneratePersonalityAttribute("GA_Affluent");
		girl.Feminine        = GeneratePersonalityAttribute("GA_Feminine");
		girl.Sexy            = GeneratePersonalityAttribute("GA_Sexy");
	}
	
    public virtual int RandomAttrib(int i, int maxVal)
    {
        // Jitters i by up to 0.72 either way and rounds the absolute value, so the result stays
        // near i; a result equal to maxVal wraps to 1. Example: 2 + 0.6 rounds to 3, which with
        // maxVal 3 becomes 1, while 0 - 0.6 gives 0.6 and rounds to 1.
        int j = Mathf.RoundToInt(Mathf.Abs(i + Random.Range(-0.72f, 0.72f)));
        
        if (j == maxVal)
            j = 1;
        
        return j;
    }
	
    public virtual void GenerateEthnicTraits(GirlAttribTmp girl)
    {
        // A stored 3 draws any of 0 to 2 evenly; other stored values are jittered by RandomAttrib.
        if (PlayerPrefs.GetInt("GTA_HairColour") == 3)
            girl.HairColor = Random.Range(0, 3);
        else
            girl.HairColor = RandomAttrib(PlayerPrefs.GetInt("GTA_HairColour"), 3);

        if (PlayerPrefs.GetInt("GTA_Complexion") == 3)
            girl.SkinColor = Random.Range(0, 3);
        else
            girl.SkinColor = RandomAttrib(PlayerPrefs.GetInt("GTA_Complexion"), 3);

        // Hair 2 always maps to group 0. Hair 0 with skin 0 splits evenly between groups 3 and 0,
        // and skin 2 gives group 1 for hair 0 or 1.
        switch (girl.HairColor)
        {
            case 0:
                switch (girl.SkinColor)
                {
                    case 0:
                        girl.EthnicGroup = (Random.value <= 0.5f) ? 3 : 0;
                        break;
                    case 1:
                        girl.EthnicGroup = 3;
                        break;
                    case 2:
                        girl.EthnicGroup = 1;
                        break;
                }
                break;
            case 1:
                switch (girl.SkinColor)
                {
                    case 0:
                        girl.EthnicGroup = 2;
                        break;
                    case 1:
                        girl.EthnicGroup = 2;
                        break;
                    case 2:
                        girl.EthnicGroup = 1;
                        break;
                }
                break;
            case 2:
                girl.EthnicGroup = 0;
                break;
        }

        // Runs after EthnicGroup is set, so lowering hair or skin here leaves group 0 in place;
        // the pair hair 2 and skin 2 never survives this step.
        if (girl.HairColor == 2 && girl.SkinColor == 2)
        {
            if (Random.value <= 0.5f)
            {
                girl.SkinColor--;
            }
            else
            {
                girl.HairColor--;
            }
        }

    }

    public virtual void GenerateRGBValues(GirlAttribTmp girl)
    {
        girl.HairColorRGB = CharacterColourSelector.GenerateRandomColour("HairColour", girl.HairColor);
        girl.SkinColorRGB = CharacterColourSelector.GenerateRandomColour("SkinColour", girl.SkinColor);

        // Slot 3 holds -1 when that part had no meshes. The error is only logged, and the index is
        // still passed to the colour lookup.
        if ((int) girl.BodyPartIndices[3] == -1)
        {
            Debug.LogError("girl.BodyPartIndices was not initialised!");
        }

        girl.ClothesColorRGB = CharacterColourSelector.GenerateRandomColour("ClothesColour", (int) girl.BodyPartIndices[3]);
        girl.LowerClothesColorRGB = CharacterColourSelector.GenerateRandomColour("LowerClothesColour", (int) girl.BodyPartIndices[5]);

        // Called once, after all four colours are picked.
        CharacterColourSelector.ReleaseMemory();
    }
	
	public virtual void GenerateName(GirlAttribTmp girl)
	{
		NameSelector ns = GetComponent<NameSelector>();
		// Names carry ethnic bitmasks, so group 2, for example, matches names whose mask includes
		// bit value 4.
		int ethnicMask = 1 << girl.EthnicGroup;
		girl.Name = "";
		
		// Retries up to 100 times while PickName returns empty; if every try fails, the name stays
		// empty.
		for (int i = 0; girl.Name == "" && i < 100; ++i)
		{
			girl.Name = ns.PickName(ethnicMask);
			
			if (girl.Name == "")
				Debug.Log("Generated empty name?");
		}
	}
}
