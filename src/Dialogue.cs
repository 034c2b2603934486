using UnityScript.Lang;
using UnityEngine;

/// <summary>
/// One dialogue line. Zero StartLevel or EndLevel means that bound is open.
/// </summary>
[System.Serializable]
public class DialogueEntry {

    public int EntryNumber;
    public int RenewTurns;
    public string Statement;
    public int MoodMask;
    public int TypeMask;
    public int StartLevel; // Optional, 0 for not used
    public int EndLevel;   // Optional, 0 for not used
    public string Anim;
    public bool Used;    // We have to take into account entries that were already used once,
    // we could repeat statements in certain game moments, one can miss without
    // a repetition
    public Array EmoteFeedbacks;
    public string ReactAnim_Positive;
    public string ReactAnim_Neutral;
    public string ReactAnim_Negative;

    public DialogueEntry()
    {
        // -1 marks an entry that was never added to a sheet. AddLine sets the real number only on
        // acceptance.
        EntryNumber = -1;
    }
    public virtual string DebugText()
    {
        string txt = string.Empty;
		
        txt += Statement + " ";
        txt += "MoodMask(" + MoodMask + ") ";
        txt += "TypeMask(" + TypeMask + ") ";
        txt += "StartLevel(" + StartLevel + ") ";
        txt += "EndLevel(" + EndLevel + ") ";
        txt += "Emotes(";
        // Reads exactly five emotes, matching the five columns 17 to 21 read at load.
        for (int aux = 0; aux<5; aux++) txt += EmoteFeedbacks[aux];
        txt += ") ";
        txt += "Used(" + Used + ") ";
        txt += "ReactAnim_Positive(" + ReactAnim_Positive + ") ";
        txt += "ReactAnim_Neutral(" + ReactAnim_Neutral + ") ";
        txt += "ReactAnim_Negative(" + ReactAnim_Negative + ") ";
		
        return txt;
    }
}

/// <summary>
/// Holds DialogueEntry rows, and the last constructed sheet is the shared instance.
/// </summary>
[System.Serializable]
public class DialogueSheet : Spreadsheet
{
    private static DialogueSheet s_Instance;

    public DialogueSheet()
    {
        // Register instance
        s_Instance = this;
    }
	
    public static DialogueSheet Instance()
    {
        return s_Instance;
    }

    public virtual int CountEntries()
    {
        return m_Entries.length;
    }
	
    /// <summary>
    /// Returns null for an index past the end. A negative index is not checked here.
    /// </summary>
    public virtual DialogueEntry GetEntryByIndex(int idx)
    {
        if (idx<m_Entries.length)
            return (DialogueEntry)m_Entries[idx];
        else
            return null;
    }
	
    public override bool AddLine(Array fields)
    {
        DialogueEntry d = new DialogueEntry();
        // Six type columns and seven mood columns give bit masks. For example, only columns 1 and
        // 3 filled gives TypeMask 0b101 = 5.
        d.TypeMask = ReadMaskFromColumns(1, 6, fields);
        d.StartLevel = ReadIntFromColumn(7, fields);
        d.EndLevel = ReadIntFromColumn(8, fields);
        d.MoodMask = ReadMaskFromColumns(9, 15, fields);
        d.Statement = ReadStringFromColumn(16, fields);
        d.EmoteFeedbacks = ReadIntArrayFromColumns(17, 21, fields);
        d.Anim = ReadStringFromColumn(22, fields);
        d.ReactAnim_Positive = ReadStringFromColumn(23, fields);
        d.ReactAnim_Neutral = ReadStringFromColumn(24, fields);
        d.ReactAnim_Negative = ReadStringFromColumn(25, fields);
        // Evaluate the validity of the entry, it SHOULD have all the data elements but
        // we still need to make sure nothing went wrong.
        if (d.TypeMask!=0 && d.MoodMask!=0 && d.EmoteFeedbacks!=null &&
            d.Statement!=null && d.Statement.Length > 0) {                
            // EntryNumber equals the position in m_Entries, so it matches GetEntryByIndex.
            d.EntryNumber = m_Entries.length;
            m_Entries.Add(d);
            return true;
        }
        return false;
    }
	

    /// <summary>
    /// Counts the matches first, then picks a 1-based position among them. Both passes must use
    /// identical filters, or the pick can land on nothing.
    /// </summary>
    public virtual DialogueEntry GetEntryWithParameters(int MoodMask, int TypeMask,
                                                         int Level, bool IgnoreRenewTurns)
    {
        if (TypeMask==0)
            Debug.LogError("TypeMask is null");
        int count = CountEntriesWithParameters(MoodMask, TypeMask, Level, IgnoreRenewTurns);
        if (count==0)
        {
            Debug.LogError("Could not find dialogue entries for the current girl state. MoodMask=" + 
                           MoodMask + "  Level=" + Level + " TypeMask=" + TypeMask);
            return null;
        }
        else {
            // For example, with count 4 the pick is 1 to 4, and 3 is the third matching entry.
            return GetNthEntryWithParameters(Random.Range(0, count) + 1,
                                             MoodMask, TypeMask, Level, IgnoreRenewTurns);
        }
    }

    /// <summary>
    /// Counts each entry's cooldown down by one, stopping at zero.
    /// </summary>
    public virtual void UpdateRenewTurns()
    {
        DialogueEntry e = null;
        int i = m_Entries.length;
        for (int j = 0; j<i; j++)
        {
            e = (DialogueEntry)m_Entries[j];
            // decrement up to 0
            if (e.RenewTurns>0)
                e.RenewTurns--;
        }
    }

    // Begin Data /////////////////////////////////////////////////////////////////////////////

    public virtual int CountEntriesWithParameters(int MoodMask, int TypeMask,
                                                   int Level, bool IgnoreRenewTurns)
    {
        int count = 0;
        int l = m_Entries.length;
        DialogueEntry d = null;
        for (int i = 0; i<l; i++)
        {
            d = (DialogueEntry)m_Entries[i];
		
            // For every entry, check for MoodMask, Level and TypeMask
            if ((d.MoodMask & MoodMask)!=0 && (d.TypeMask & TypeMask)!=0)
                // Wait for RenewTurns to go down to zero, unless Ignore is True
                if (d.RenewTurns==0 || IgnoreRenewTurns)
                    // Either StartLevel or EndLevel is zero (they are optional)
                    if (d.StartLevel==0 || Level>=d.StartLevel)
                        if (d.EndLevel==0 || Level<=d.EndLevel)
                            count++;
        }
        return count;
    }
	
    /// <summary>
    /// Returns the entry-th match, counting from 1, in sheet order. It returns null when entry is 0
    /// or greater than the number of matches.
    /// </summary>
    public virtual DialogueEntry GetNthEntryWithParameters(int entry, int MoodMask, int TypeMask,
                                                            int Level, bool IgnoreRenewTurns) {
        int matches = 0;
        int l = m_Entries.length;
        DialogueEntry d = null;
        for (int i = 0; i<l; i++) {
            d = (DialogueEntry)m_Entries[i];
		
            // For every entry, check for MoodMask, Level and TypeMask
            if ((d.MoodMask & MoodMask)!=0 && (d.TypeMask & TypeMask)!=0) {
                // Wait for RenewTurns to go down to zero, unless Ignore is True
                if (d.RenewTurns==0 || IgnoreRenewTurns) {
                    // Either StartLevel or EndLevel is zero (they are optional)
                    if (d.StartLevel==0 || Level>=d.StartLevel) {
                        if (d.EndLevel==0 || Level<=d.EndLevel) {
                            matches++;
                            if (matches==entry)
                                return d;
                        }
                    }
                }
            }
        }
        return null;
    }

    // End Data

    public override void Main()
    {
    }

}
