/*
 * Static accessors for the girl character's saved state, stored through GirlAttribTmp except
 * body-part mesh indices, which go straight to PlayerPrefs. ProcessScoreChange applies cheat and
 * free-version boosts to a score change, clamps mood, recomputes the level from the score through
 * UpdateLevel and SetLevel, and raises GameTasks flags for a level-up or a breakup. Each SetLevel
 * call lifts MaxLevel through UpdateMaxLevel, and MaxLevel never falls, so a large drop in level
 * can be detected. Other helpers build mesh names from Config entries and draw a debug text
 * summary.
 */
using System;

[Serializable]
public class GirlAttributes
{
	public GirlAttributes()
	{
	}

    public static void InitDefaultDynamic() {
        // MaxLevel is zeroed before SetLevel(1), so SetLevel lifts it to 1 and a new character
        // starts with level and maximum equal.
        SetInt("DoneGreeting",0);
        SetInt("NextMoodChange",0);
        SetInt("Score",20);
        SetInt("Mood",0);
        SetInt("MaxLevel",0);
        SetLevel(1);
        SetInt("TotalTurns",0);
    }

    public static void UpdateMaxLevel() {
		// Only raises MaxLevel, never lowers it; a drop in level leaves the maximum in place for
		// the breakup check in ProcessScoreChange.
		if(GetLevel()>GetInt("MaxLevel"))SetInt("MaxLevel",GetLevel());
    }

    public static void SetLevel(int l) {
        SetInt("Level",l);
		// Counts a fall-in-love only the first time level 20 is reached, before MaxLevel rises to it.
		if(l==20 && GetInt("MaxLevel")<20)Stats.AddGirlFallenInLove();
        UpdateMaxLevel();
    }
    public static int GetLevel() { return GetInt("Level"); }

    public static bool CanResumeGame() {
        // False after Reset, which blanks the name, and once the score has gone negative.
        return GetString("Name").Length>0 && GetInt("Score")>=0;
    }

    public static void Reset() {
        SetString("Name",string.Empty); // this acts as a flag to create a new character
        ActivitySheet.Instance().ResetCounters();
    }

    public static int GetMeshIndex(int bodyPartIndex) {
        // Part 3 reads the PlayerPrefs key GD_BodyPartIndices_3, and an unset key reads as
        // PlayerPrefs' default of 0.
        return UnityEngine.PlayerPrefs.GetInt("GD_BodyPartIndices_"+bodyPartIndex);
    }

    public static void SetMeshIndex(int bodyPartIndex,int meshIndex) {
        UnityEngine.PlayerPrefs.SetInt("GD_BodyPartIndices_"+bodyPartIndex,meshIndex);
    }
		  
    public static bool HasDialogueType(int Type) {
    	// True only when every bit of Type is set in the mask; a Type of 0 always passes.
    	return ((GetDialogueTypeMask()&Type)==Type);
    }

	public static int GetDialogueTypeMask() {
		return GetInt("DialogueTypeMask");
	}
	  
    public static bool GetUseZVirus() {
        // Only a stored 1 counts as enabled; any other value reads as false.
        return GetInt("UseZVirus")==1;
    }
    public static void SetUseZVirus(bool b) {
        SetInt("UseZVirus",b==false ? 0 : 1);
    }

	public static int GetDialogueTypeIndex() {
		int mask = GetInt("DialogueTypeMask");
		return DialogueType.TypeMaskToIndex(mask);
	}

    /// <summary>
    /// Joins the part prefix, the build string when BodyPartUseBuild is 1 for that part, the extra
    /// text, and the index. For example, part 2 with build 1 and index 7 gives BodyPartPrefix_2 +
    /// BuildString_1 + "07".
    /// </summary>
    public static string ComputeMeshName(int build,int part,int partIndex,string toadd) {
        string str = string.Empty;
        str+=Config.GetString("BodyPartPrefix_"+part);

        if(Config.GetInt("BodyPartUseBuild_"+part)==1) {
            str+=Config.GetString("BuildString_"+build);
        }

        str+=toadd;
        // pad parts to 2 digits (00..99)
        string s = string.Empty+partIndex;
        // Only single-character strings are padded, so 123 stays "123" and -1 stays "-1".
        if(s.Length==1) s = "0"+s;
        str+=s;
        return str;
    }

    /// <summary>
    /// Parts outside 2..7 fall back to the normal name even when underwear is asked for, so they
    /// never get the L_ prefix.
    /// </summary>
    public static string GetMeshName(int bodyPartIndex,bool useUnderwear) {
        if(useUnderwear==false) {
            return ComputeMeshName(GetInt("BuildIndex"),bodyPartIndex,GetMeshIndex(bodyPartIndex),string.Empty);
        } else {
            // only certain meshes can accept underwear
            if(bodyPartIndex<2 || bodyPartIndex>7) return GetMeshName(bodyPartIndex,false);
            string toadd = string.Empty;
            // Part 6 alone gets the "SK_" infix. Underwear names use the shared underwear index in
            // place of the part's own mesh index.
            if(useUnderwear==true && bodyPartIndex==6) toadd = "SK_";
            return "L_"+ComputeMeshName(GetInt("BuildIndex"),bodyPartIndex,GetUnderwearIndex(),toadd);
        }
    }
    
	public static UnityEngine.Color GetHairColour() {
	    return GetColor("HairColorRGB");
	}

    public static UnityEngine.Color GetSkinColour() {
        return GetColor("SkinColorRGB");
    }

    public static UnityEngine.Color GetClothesColour() {
        return GetColor("ClothesColorRGB");
    }

    public static UnityEngine.Color GetLowerClothesColour() {
        return GetColor("LowerClothesColorRGB");
    }

    public static int GetUnderwearIndex() {
        return GetInt("UnderwearIndex");
    }

    public static string ColorString(UnityEngine.Color c) {
        // Scales each 0..1 channel to 0..255 and rounds; (1, 0.2, 0) gives "(255,51,0)".
        return "("+UnityEngine.Mathf.RoundToInt(255*c.r)+","+UnityEngine.Mathf.RoundToInt(255*c.g)+","+UnityEngine.Mathf.RoundToInt(255*c.b)+")";
    }

    public static string GetString(string key) {
		return GirlAttribTmp.LoadStr(key);
    }

    public static void SetString(string key,string value) {
		GirlAttribTmp.SaveStr(key,value);
    }

    public static void SetInt(string key,int i) {
        GirlAttribTmp.SaveInt(key,i);
    }

    public static int GetInt(string key) {
        return GirlAttribTmp.LoadInt(key);
    }

    public static UnityEngine.Color GetColor(string key) {
        return GirlAttribTmp.LoadCol(key);
    }

    public static UnityScript.Lang.Array GetIntArray(string key) {
        return GirlAttribTmp.LoadIntArray(key);
    }

    public static float GetFloat(string key) {
        return GirlAttribTmp.LoadFlt(key);
    }

    public static bool GetBool(string key) {
        return GirlAttribTmp.LoadBol(key);
    }
    
    public static string EthnicGroupString(int i) {
        if(i==0) return "White";
        if(i==1) return "Black";
        if(i==2) return "Spanish";
        if(i==3) return "Asian";
        return "*invalid*";
    }

    public static string SkinColorString(int i) {
        if(i==0) return "Fair";
        if(i==1) return "Tan";
        if(i==2) return "Dark";
        return "*invalid*";
    }
    
    /// <summary>
    /// Builds one text block and draws it in a fixed rectangle. With all set, it adds appearance,
    /// mesh names with and without underwear for each index in BodyPartIndices, the dialogue mask
    /// and the hidden attributes. Otherwise a blank line stands where the mask would be.
    /// </summary>
    public static void DebugRender(bool all) {
        string str = string.Empty;
        str+=GetString("Name")+"\n";
        if(all) {
            str+="Ethnic Group: "+EthnicGroupString(GetInt("EthnicGroup"))+"("+GetInt("EthnicGroup")+")\n";
            str+="Hair Colr: "+HairColour.ToString(GetInt("HairColor"))+"("+GetInt("HairColor")+") = "+ColorString(GetColor("HairColorRGB"))+"\n";
            str+="Skin Colr: "+SkinColorString(GetInt("SkinColor"))+"("+GetInt("SkinColor")+") = "+ColorString(GetColor("SkinColorRGB"))+"\n";
            str+="Cloth Colr: "+ColorString(GetColor("ClothesColorRGB"))+" ";
            str+="Lwr cloth colr: "+ColorString(GetColor("LowerClothesColorRGB"))+"\n";
            str+="UnderwearIndex: "+GetInt("UnderwearIndex")+"\n";
            str+="Build: "+GetInt("BuildIndex")+"\n";
            var arr = GetIntArray("BodyPartIndices");
            str+="Meshes: ("+arr.length+"): ";
            for(int i = 0;i<arr.length;++i) {
                str+=GetMeshName(i,false)+" ";
            }
            str+="\n";
            str+="Meshes (underwear): ("+arr.length+"): ";
            for(int i = 0;i<arr.length;++i) {
                str+=GetMeshName(i,true)+" ";
            }
            str+="\n";
        }
        if(all) 
            str+="("+GetDialogueTypeMask()+")\n"; 
        else
            str+="\n";
        str+="Likes "+GetString("Likes")+"\n";
        str+="Dislikes "+GetString("Dislikes")+"\n";
        str+="Naughty: "+GetInt("Naughty")+"\n";
        str+="Funny: "+GetInt("Funny")+"\n";
        str+="HealthConscious: "+GetInt("HealthConscious")+"\n";
        str+="Affectionate: "+GetInt("Affectionate")+"\n";
        str+="Responsible: "+GetInt("Responsible")+"\n";
        str+="Smart: "+GetInt("Smart")+"\n";
        str+="Caring: "+GetInt("Caring")+"\n";
        str+="Affluent: "+GetInt("Affluent")+"\n";
        str+="Feminine: "+GetInt("Feminine")+"\n";
        str+="Sexy: "+GetInt("Sexy")+"\n";

        if(all) {
            str+="-- Hidden Attributes --\n";
            // Hidden floats are shown as percentages; 0.375 prints as 38%.
            str+="Unfaithful: "+UnityEngine.Mathf.RoundToInt(100*GetFloat("Unfaithful"))+"%\n";
            str+="Bitchy: "+UnityEngine.Mathf.RoundToInt(100*GetFloat("Bitchy"))+"%\n";
            str+="Easily Detached: "+UnityEngine.Mathf.RoundToInt(100*GetFloat("EasilyDetached"))+"%\n";
            str+="Jealous: "+(GetBool("Jealous") ? "yes" : "no")+"\n";
            str+="Gold Digger: "+(GetBool("GoldDigger") ? "yes" : "no")+"\n";
        }

        
        MYGUI.Label(new RelRect(0,200,320,380).GetRect(),str);
    }

    public static string CapitalizeFirst(string str) {
        // Returning early on empty input keeps Substring(0,1) from throwing; "pizza" becomes
        // "Pizza".
        if(str.Length==0) return string.Empty;
        string firstChar = str.Substring(0,1);
        str = str.Substring(1,str.Length-1);
        str = firstChar.ToUpper() + str;
        return str;
    }

    public static string GetLikesDislikesString(string textToAppend) 
    {
    	return "Type:  "+DialogueType.CurrentCharactersTypeAsString()+textToAppend+"\n"+
               "Likes:  "+CapitalizeFirst(GetString("Likes"))+"\n"+
               "Dislikes:  "+CapitalizeFirst(GetString("Dislikes"))+"\n";
    }
    

    public static string GirlInfoLeftString() {
        return ("Naughty \n" +
               "Funny \n" +
               "Health Aware\n" +
               "Affectionate \n" +
               "Responsible ");
    }
    public static string GirlInfoRightString() {
        return ("Smart \n" +
               "Caring \n" +
               "Affluent \n" +
               "Feminine \n" +
               "Sexy ");
    }

    public static void ProcessScoreChange(int change) {
    

        // Score = number of dates
        // Mood   = how pleased she is with you
        bool Casanova = Cheats.IsCheatEnabled("Casanova");
        bool SmoothOperator = Cheats.IsCheatEnabled("SmoothOperator");
        // Boosts apply only to gains, in this order: Casanova replaces the change with 50,
        // SmoothOperator multiplies by 1.5 and truncates, and the free version doubles. With all
        // three active, a gain of 10 becomes 50, then 75, then 150; losses pass through unchanged.
        if(change>0) {
        	if(Casanova == true)change = 50;
        	if(SmoothOperator == true)change = (int)(change * (3.0f/2.0f));
        	if(Build.IsFreeVersion() == true) change*=2;
        }
        
        int Score = GetInt("Score");
        int Mood = GetInt("Mood");
        int NewScore = Score;
        
        NewScore += change;
        // Score takes the full change with no limit, while Mood is clamped to -20..20 below; Mood
        // 18 plus 5 stores 20.
        Mood += change;
        
        if(Mood>20) Mood = 20;
        if(Mood<-20) Mood = -20;
        
        SetInt("Score",NewScore);
        SetInt("Mood",Mood);
        
        // UpdateLevel reads the Score stored just above, so the SetInt calls must come first.
        GameTasks.DoLevelUp = UpdateLevel();
        
        // A breakup happens when the score goes negative or the level falls two or more below its
        // maximum. With MaxLevel 5, level 3 breaks up and level 4 does not.
        if(NewScore<0 || GetLevel()<GetInt("MaxLevel")-1) {
            GameTasks.DoBreakup = true;
			Stats.AddBreakup();
        }
    }

    public static float LevelPercentage() {
        float level = GetLevel();
        // Measures progress within the current level's 100-point band. Level 3 with score 250
        // gives 250 - 200 = 50, so 0.5; scores outside the band clamp to 0 or 1.
        float score = GetInt("Score")-((level-1)*100);
        score = UnityEngine.Mathf.Clamp(score,0,100);
        return score/100;
    }

    public static bool UpdateLevel() {
        int score = GetInt("Score");
        
        // Integer division truncates toward zero: 250 gives level 3, -50 gives 1, -150 gives 0,
        // and -250 gives -1, which the next line raises to 0.
        int newLevel = score/100+1;
        int oldLevel = GetLevel();
        
        if(newLevel<0) newLevel = 0;
        
        // Only a rise returns true for GameTasks.DoLevelUp. A fall still stores the lower level
        // but returns false, and MaxLevel keeps its old value.
        if(oldLevel<newLevel) {
            SetLevel(newLevel);
            return true; // level up
        }
        if(newLevel>=0 && newLevel<oldLevel) {
            SetLevel(newLevel);
        }
        return false; // otherwise
    }

    public static void SetBadMood() {
        SetInt("Mood",-20);
    }

    public static int GetMood() {
        // Before the greeting is done the mood is Intro whatever the stored value. After it, -15
        // or lower is Bad, 15 or higher is Good, and -14..14 is Neutral.
        if(GetInt("DoneGreeting")==0)
            return MoodTypes.Intro;
        int val = GetInt("Mood"); 
        if(val<=-15)
            return MoodTypes.Bad;
        if(val>=15)
            return MoodTypes.Good;
        return MoodTypes.Neutral;
    }

	  
}
