/*
 * Loads tab-separated girl names and bitmasks from a text asset and picks one at random among the
 * names that match a mask. PickName fills the list lazily on first use, counts the matches, then
 * walks the list again to fetch the chosen one.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GirlName
{
	public GirlName(string girlName, int bitmask)
	{
		m_GirlName = girlName;
		m_Bitmask = bitmask;
	}
	
	public string m_GirlName;
	public int m_Bitmask;
	
	public virtual bool CompareMask(int mask)
	{
		// A name matches if it shares any bit with mask.
		return (m_Bitmask & mask) > 0;
	}
}

[System.Serializable]
public class NameSelector : MonoBehaviour
{
	public TextAsset m_Txt;
	
	private  Array m_Names;
	
	public virtual bool IsInitialised()
	{
		return m_Names != null;
	}
	
	public virtual bool Initialise()
	{
		// Returns false both when the list is already loaded and when the text held no names.
		if (!IsInitialised())
		{
			m_Names = new Array();
			return ProcessText();
		}
		
		return false;
	}
	
	/// <summary>
	/// Lines are "Name<TAB>bitmask"; blank lines are skipped. True when any name was read.
	/// </summary>
	public virtual bool ProcessText()
	{
		foreach (string line in m_Txt.text.Split('\r', '\n'))
		{
			if (line.Trim().Length == 0)
				continue;
			
			string[] parts = line.Split('\t');
			m_Names.Add(new GirlName(parts[0].Trim(), int.Parse(parts[1].Trim())));
		}
		
		return m_Names.length > 0;
	}
	
	public virtual void Unload()
	{
		// Destroys only the text asset; names already read stay in m_Names.
		Object.Destroy(m_Txt);		
	}
	
	public virtual int CountNames(int bitmask)
	{
		int count = 0;
		
		for(int i=0; i<m_Names.length; ++i)
		{
			GirlName gn = (GirlName) m_Names[i];
			
			if (gn.CompareMask(bitmask))
				count++;
		}
		
		return count;
	}
	
	/// <summary>
	/// n is 1-based, so n = 1 returns the first match; an empty string comes back when fewer than n
	/// names match.
	/// </summary>
	public virtual string GetNthNameWithMask(int n, int mask)
	{
		int cur = 0;
		
		for(int i=0; i<m_Names.length; ++i)
		{
			GirlName gn = (GirlName) m_Names[i];
			
			if (gn.CompareMask(mask))
			{
				cur++;
				if (cur == n)
					return gn.m_GirlName;
			}
		}
		
		return "";
	}

	public virtual string PickName(int mask)
	{
		if (m_Names == null)
			Initialise();
		
		int count = CountNames(mask);
		
		if (count == 0)
			return "";
		
		// Draws 0 to count - 1 and adds 1 for the 1-based lookup; with three matches, a draw of 2
		// returns the third.
		int index = Random.Range(0, count);
		
		return GetNthNameWithMask(index + 1, mask);
	}
	
	public virtual void Main()
	{
	}

}
