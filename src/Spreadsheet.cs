using UnityScript.Lang;
using UnityEngine;

// Base class for data read from spreadsheet rows.
//
// Data columns should be blank if no data is to be read.
//
// VALUE                 A single column with a VALUE, but check data ranges
// x                     A mask or boolean column is set when it is not blank
// (x,x,x,x,x)           Consecutive columns are used for the Array data
//

[System.Serializable]
public class Spreadsheet : LineProcessor
{
	/// <summary>
	/// Base for the sheets. Blank cells arrive as null; masks and booleans test presence, and
	/// arrays need every column filled.
	/// </summary>
	protected Array m_Entries;
	
	public Spreadsheet()
	{
		// initialize members
		m_Entries = new Array();
	}
	
    /// <summary>
    /// Column startColumn maps to bit 0. Any non-null cell sets its bit, even one holding only
    /// spaces or "0".
    /// </summary>
    public virtual int ReadMaskFromColumns(int startColumn, int endColumn, Array fields)
    {
        int mask = 0;
        for (int i = startColumn; i<=endColumn; i++)
        {
            int c = (i - startColumn);
            // For example, columns 4 to 6 with only column 6 filled give 1 << 2 = 4.
            mask = mask | (fields[i]!=null ? (1 << c) : 0);
        }
        return mask;
    }
	
    /// <summary>
    /// Returns null if any cell is blank or not a number, so one bad cell discards the whole array.
    /// </summary>
    public virtual Array ReadIntArrayFromColumns(int startColumn, int endColumn, Array fields)
    {
        Array a = new Array();
        for(int i = startColumn; i<=endColumn; i++)
        {
            if (fields[i]!=null)
            {
                string str = (string)fields[i];
                try
                {
                    // Parsed as a float and truncated toward zero, so "2.9" becomes 2 and "-2.9"
                    // becomes -2.
                    int val = (int)UnityBuiltins.parseFloat(str);
                    a.Add(val);
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
            else
                return null;
        }
        return a;
    }
	
    /// <summary>
    /// A blank cell gives 0 silently. A bad number logs an error and also gives 0.
    /// </summary>
    public virtual int ReadIntFromColumn(int column, Array fields)
    {
        int val = 0;
        if (fields[column]!=null)
        {
            string str = (string)fields[column];
            try
            {
                val = (int)UnityBuiltins.parseFloat(str);
            }
            catch (System.Exception)
            {
                Debug.LogError("Not a valid number: "+str);
            }
        }
        return val;
    }

    /// <summary>
    /// Never returns null. A blank or whitespace-only cell gives the empty string.
    /// </summary>
    public virtual string ReadStringFromColumn(int column, Array fields)
    {
        string str = (string)fields[column];
	
        if (str != null && str.Length > 0)
        {
            // trim whitespace
            str = str.Trim();
            // if still something there, return it
            if (str.Length > 0)
                return str;
        }
        return string.Empty;
    }
	
    /// <summary>
    /// True for any non-empty text, including "0" or "false".
    /// </summary>
    public virtual bool ReadBooleanFromColumn(int column, Array cols)
    {
        if (cols[column]!=null)
        {
            string cell = (string)cols[column];
            return cell.Length > 0;
        }
        return false;
    }

    /// <summary>
    /// Splits a tab-separated row for AddLine; an empty cell is null (one of spaces is not).
    /// </summary>
    public override bool ProcessLine(string s)
    {
        Array fields = new Array();
        foreach (string cell in s.Split('\t'))
            fields.Add(cell.Length > 0 ? cell : null);
        return AddLine(fields);
    }

    public virtual bool AddLine(Array fields)
    {
        return false;
    }
	
    public virtual int Count()
    {
        return m_Entries.length;
    }
	
    public virtual object GetEntry()
    {
        // Picks a uniform random entry. It assumes the sheet is not empty.
        return m_Entries[Random.Range(0, Count())];
    }
	
    public virtual void Main()
    {
    }
}
