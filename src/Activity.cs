/*
 * Builds activity definitions from spreadsheet rows and decides which activities are offered and
 * what they score. Spreadsheet.ProcessLine splits each tab row and hands it to
 * ActivitySheet.AddLine, which parses the columns into an ActivityDef and keeps only rows that
 * pass its checks. Each ActivityDef keeps its cooldown in PlayerPrefs, keyed by its Index.
 * ResetCounters clears all cooldowns, UpdateCounters ticks them down, and RestartCounter starts
 * one again. ListAvailable filters by the girl's mood and level, by type and by special flags, and
 * ComputeScoreChange scales the point columns by girl attributes and turns a positive score
 * negative while the activity is cooling down.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ActivityDef
{
    /// <summary>
    /// Index is set to the entry count when the row is added, and it is also the suffix of the
    /// PlayerPrefs key, so reordering kept rows changes which saved counter an activity reads.
    /// </summary>
    public int Index;
    /// <summary>
    /// Bit 0 comes from column 1 and bit 1 from column 2; AddLine keeps only the values 1 or 2, so
    /// exactly one bit is set.
    /// </summary>
    public int TypeMask;
    public int Level;
    /// <summary>
    /// Bits from columns 4 to 6, tested with &amp; against GirlAttributes.GetMood() in
    /// ListAvailable.
    /// </summary>
    public int MoodMask;
    public string Title;
    public int RenewTurns;
    /// <summary>
    /// Ten ints from columns 9 to 18, in the same order as the attribute names in
    /// ComputeScoreChange.
    /// </summary>
    public Array Points;
    /// <summary>
    /// Five ints from columns 19 to 23; null when any of those cells is blank or not a number.
    /// </summary>
    public Array DialoguePoints;
    public string AnimPositive;
    public bool AnimPositive_DoSpeech;
    public string AnimNegative;
    public bool AnimNegative_DoSpeech;
    public int MoneyChange;
    public string PositiveText;
    public string NegativeText;
    public string CutsceneImage;
    public string CutscenePosText;
    public string CutsceneNegText;
    public string StatsId;
    public string Special;
	
    public virtual int GetTurnsToGo()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never set, so a fresh activity counts as
        // available.
        return PlayerPrefs.GetInt("ActivityDBEntry_" + Index);
    }
    private void SetTurnsToGo(int turns)
    {
        PlayerPrefs.SetInt("ActivityDBEntry_"+Index, turns);
    }

    public virtual void ResetCounter()
    {
        SetTurnsToGo(0);
    }

    /// <summary>
    /// Integer division: with RenewTurns 3 at level 5 the counter becomes 3 + 2 = 5.
    /// </summary>
    public virtual void RestartCounter()
    {
        // Rest turns + level/2
        SetTurnsToGo(RenewTurns + GirlAttributes.GetLevel()/2);
    }
	
    /// <summary>
    /// Only a positive counter is decremented, so counters stay at zero, and the message is logged
    /// only on the step from 1 to 0.
    /// </summary>
    public virtual void UpdateCounter()
    {
        int ttg = GetTurnsToGo();
        if (ttg>0)
        {
            ttg--;
            SetTurnsToGo(ttg);
            if (ttg==0)
            {
                string msg = "You can now " + this.Title;
                Debug.Log(msg);
            }
        }
    }
	
    /// <summary>
    /// Builds a one-line dump of every field except Index.
    /// </summary>
    public virtual string DebugText()
    {
        string txt = string.Empty;

        txt += "TypeMask(" + TypeMask + ") ";
        txt += "Level(" + Level + ") ";
        txt += "MoodMask(" + MoodMask + ") ";
        txt += "Title(" + Title + ") ";
        txt += "RenewTurns(" + RenewTurns + ") ";
        txt += "Points(";
        int i = 0;
        for (; i<Points.length; i++)
            txt += Points[i] + " ";
        txt += ") ";
        txt += "DialoguePoints(";
        i = 0;
        for (; i<DialoguePoints.length; i++)
            txt += DialoguePoints[i] + " ";
        txt += ") ";
        txt += "AnimPositive(" + AnimPositive + ") ";
        txt += "AnimPositive_DoSpeech(" + AnimPositive_DoSpeech + ") ";
        txt += "AnimNegative(" + AnimNegative + ") ";
        txt += "AnimNegative_DoSpeech(" + AnimNegative_DoSpeech + ") ";
        txt += "MoneyChange(" + MoneyChange + ") ";
        txt += "PositiveText(" + PositiveText + ") ";
        txt += "NegativeText(" + NegativeText + ") ";
        txt += "CutsceneImage(" + CutsceneImage + ") ";
        txt += "CutscenePosText(" + CutscenePosText + ") ";
        txt += "CutsceneNegText(" + CutsceneNegText + ") ";
        txt += "StatsId(" + StatsId + ") ";
        txt += "Special(" + Special + ") ";
		
        return txt;
    }

    int MultiplyAdd(int currentPoints, int points, string attributeName) {
        // If the attribute is halved, then points will be halved;
        // if it is doubled, the points will be doubled (normal value is 4)
        int attrValue = GirlAttributes.GetInt(attributeName);
        // The cast truncates toward zero. For example, points 5 with attribute 8 gives 10, with
        // attribute 2 gives 2.5 → 2, and -5 with attribute 2 gives -2.
        int newPoints = (int)(points * (attrValue/4.0f));
        newPoints += currentPoints;
        return newPoints;
    }
	
    /// <summary>
    /// Picks the DialoguePoints column for the character type index. The Average type contributes
    /// 0; an unknown type logs an error and contributes 0 instead of throwing.
    /// </summary>
    int ComputeDialogueTypePoints(int type)
    {
        if (type == DialogueType.Index_Average) return 0;

        int idx = 0;
        if (type == DialogueType.Index_Hippie) idx = 0;
        else if (type == DialogueType.Index_Diva) idx = 1;
        else if (type == DialogueType.Index_Ghetto) idx = 2;
        else if (type == DialogueType.Index_PrudeGeek) idx = 3;
        else if (type == DialogueType.Index_Alpha) idx = 4;
        else {
            Debug.LogError("Invalid dialogue type."); 
            return 0;
        }
		
        // The idx order Hippie, Diva, Ghetto, PrudeGeek, Alpha maps to sheet columns 19 to 23.
        return System.Convert.ToInt32(DialoguePoints[idx]);
    }

    /// <summary>
    /// Sums the ten scaled columns plus the dialogue column. A positive sum gets +10 and a negative
    /// sum gets -7, so a sum of 4 gives 14, -3 gives -10, and 0 stays 0.
    /// </summary>
    public virtual int ComputeScoreChange(int CharacterDialogType)
    {
        int value = 0;

        value = MultiplyAdd(value, System.Convert.ToInt32(Points[0]), "Naughty");
        value = MultiplyAdd(value, System.Convert.ToInt32(Points[1]), "Funny");
        value = MultiplyAdd(value, System.Convert.ToInt32(Points[2]), "HealthConscious");
        value = MultiplyAdd(value, System.Convert.ToInt32(Points[3]), "Affectionate");
        value = MultiplyAdd(value, System.Convert.ToInt32(Points[4]), "Responsible");
        value = MultiplyAdd(value, System.Convert.ToInt32(Points[5]), "Smart");
        value = MultiplyAdd(value, System.Convert.ToInt32(Points[6]), "Caring");
        value = MultiplyAdd(value, System.Convert.ToInt32(Points[7]), "Affluent");
        value = MultiplyAdd(value, System.Convert.ToInt32(Points[8]), "Feminine");
        value = MultiplyAdd(value, System.Convert.ToInt32(Points[9]), "Sexy");
		
        value+= ComputeDialogueTypePoints(CharacterDialogType);
		
        if (value>0) value+=10;
        else 
            if (value<0) value-=7;
		
        // The sign flip comes after the bonus, so an activity still cooling down with a raw sum of
        // 4 scores -14; negative scores are left unchanged.
        if (GetTurnsToGo()>0)
            if (value>0)
            value = 0 - value;
		
        // Everything honest and positive gives you 10 bonus points

        return value;
    }
}

[System.Serializable]
public class ActivitySheet : Spreadsheet
{
	/// <summary>
	/// Set by the constructor, so Instance() returns the most recently constructed sheet.
	/// </summary>
	private static ActivitySheet s_Instance;
	
	public ActivitySheet()
	{
		s_Instance = this;
	}
	
	public static ActivitySheet Instance()
	{
		return s_Instance;
	}
	
    public virtual void ResetCounters()
    {
        int i = 0;
        // Each cast relies on m_Entries holding only ActivityDef objects, which AddLine
        // guarantees.
        for (; i<m_Entries.length; i++)
        {
            ActivityDef a = (ActivityDef)m_Entries[i];
            a.ResetCounter();
        }
    }
	
    public virtual void UpdateCounters()
    {
        int i = 0;
        for (; i<m_Entries.length; i++)
        {
            ActivityDef a = (ActivityDef)m_Entries[i];
            a.UpdateCounter();
        }
    }
	
    public override bool AddLine(Array fields)
    {
        // Column 7 is the title. ProcessLine stores an empty cell as null, so a row with a blank
        // title is rejected before any other parsing.
        string title = (string) fields[7];
        if (title!=null)
        {
            ActivityDef d = new ActivityDef();
            // Taken before Add, so kept rows get consecutive indexes 0, 1, 2… and rejected rows do
            // not use one up.
            d.Index = m_Entries.length;
            d.TypeMask = ReadMaskFromColumns(1, 2, fields);
            d.Level = ReadIntFromColumn(3, fields);
            d.MoodMask = ReadMaskFromColumns(4, 6, fields);
            d.Title = title;
            d.RenewTurns = ReadIntFromColumn(8, fields);
            d.Points = ReadIntArrayFromColumns(9, 18, fields);
            d.DialoguePoints = ReadIntArrayFromColumns(19, 23, fields);
            d.AnimPositive = ReadStringFromColumn(24, fields);
            d.AnimPositive_DoSpeech = ReadBooleanFromColumn(25, fields);
            d.AnimNegative = ReadStringFromColumn(26, fields);
            d.AnimNegative_DoSpeech = ReadBooleanFromColumn(27, fields);
            d.MoneyChange = ReadIntFromColumn(28, fields);
            d.PositiveText = ReadStringFromColumn(29, fields);
            d.NegativeText = ReadStringFromColumn(30, fields);
            d.CutsceneImage = ReadStringFromColumn(31, fields);
            d.CutscenePosText = ReadStringFromColumn(32, fields);
            d.CutsceneNegText = ReadStringFromColumn(33, fields);
            d.StatsId = ReadStringFromColumn(34, fields);
            d.Special = ReadStringFromColumn(35, fields);
            
            // Only activities of a single type, with a mood and with points are kept
            if ((d.TypeMask==1 || d.TypeMask==2) &&
                d.MoodMask!=0 &&
                d.Points!=null) { // Having no points will silently skip the activity
                // Returning true reports the row as kept; any other path returns false.
                m_Entries.Add(d);
                return true;
            }
        }
        return false;
    }
	
    Array GetPlayerAttributes()
    {
        Array a = new Array();
        a.Add(PlayerAttributes.GetInt("Mischievous"));
        a.Add(PlayerAttributes.GetInt("Humorous"));
        a.Add(PlayerAttributes.GetInt("HealthConscious"));
        a.Add(PlayerAttributes.GetInt("Sensitive"));
        a.Add(PlayerAttributes.GetInt("Attentive"));
        a.Add(PlayerAttributes.GetInt("Intelligence"));
        a.Add(PlayerAttributes.GetInt("Masculine"));
        a.Add(PlayerAttributes.GetInt("Wealth"));
        a.Add(PlayerAttributes.GetInt("Caring"));
        a.Add(PlayerAttributes.GetInt("Strong"));
        return a;
    }
	
    public override void FinishedLoading()
    {
    }

    /// <summary>
    /// TypeFilter is a bit mask: 1 matches parent-type entries, 2 matches group-type entries, and 3
    /// matches both. The level cheats apply only when the filter is exactly 1 or 2.
    /// </summary>
    public virtual Array ListAvailable(int TypeFilter)
    {
        int level = GirlAttributes.GetLevel();
        int mood = GirlAttributes.GetMood();
        int i = m_Entries.length;
        ActivityDef a = null;
        Array attributes = GetPlayerAttributes();

        // For testing purposes we can increase all levels to 1000, to effectively allow all activities to become
        // available
        if (Cheats.IsCheatEnabled("CheatParentLevels") && TypeFilter==1) level = 1000;
        else if (Cheats.IsCheatEnabled("CheatGroupLevels") && TypeFilter==2) level = 1000;

        Array ret = new Array();

        for (int j = 0; j<i; j++)
        {
            a = (ActivityDef)m_Entries[j];
            
            // Mood bits must overlap, the entry level must not exceed the girl's level, and the
            // type bits must overlap. Cooldown counters are not checked here.
            if ((a.MoodMask & mood)!=0 &&
                a.Level<=level &&
                (a.TypeMask & TypeFilter)!=0) {
                // Check if it is a special one, then honor limitation imposed on its availability
                if (a.Special=="antidote" && !GirlAttributes.GetUseZVirus()) continue;
                // Together with the previous line, antidote entries appear only when the Z virus
                // is in use and zvirus entries only when it is not. The two haunted-house entries
                // split the same way on Environment.IsHauntedHouse.
                if (a.Special=="zvirus" && GirlAttributes.GetUseZVirus()) continue;
                if (a.Special=="hauntedgo" && Environment.IsHauntedHouse) continue;
                if (a.Special=="hauntedleave" && !Environment.IsHauntedHouse) continue;

                // All good, add the event
                ret.Add(a);
            }
        }
        // An empty result is logged, but an empty Array is still returned rather than null.
        if (ret.length==0) Debug.LogError("Activity list length is 0!");
        return ret;
    }

    /// <summary>
    /// A linear search on Index; because Index equals the position in m_Entries, this finds
    /// m_Entries[idx], and it returns null when idx is out of range.
    /// </summary>
    public virtual ActivityDef GetActivityByIndex(int idx)
    {
        int i = m_Entries.length;
        ActivityDef a = null;
        Array attributes = GetPlayerAttributes();
        for (int j = 0; j<i; j++)
        {
            a = (ActivityDef)m_Entries[j];
            if (a.Index == idx)
                return a;
        }
        return null;
    }
	
    /// <summary>
    /// Matches on exact level only, ignoring mood, type, special flags and counters.
    /// </summary>
    public virtual Array ListAvailableForLevel(int Level)
    {
        Array a = new Array();
        int i = m_Entries.length;
        ActivityDef e = null;
        for (int j = 0; j<i; j++)
        {
            e = (ActivityDef)m_Entries[j];
            if (e.Level==Level)
                a.Add(e);
        }
        return a;
    }

    public override void Main()
    {
    }
}
