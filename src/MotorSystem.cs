using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class MotorSystem
{
  public MotorSystem ()
    {
    m_MotorFunctions = new Array ();
  }

  private Array m_MotorFunctions;
  private Character m_Character;
  private static float m_GlobalAnimMult = 1;

/// <summary>
/// Keeps the list sorted by ascending priority. A function with equal priority goes after the
/// existing ones.
/// </summary>
public virtual void Register(MotorFunction mf, int priority)
{
	mf.SetPriority(priority);
	mf.SetMotorSystem(this);
	mf.Initialise();

	// Scan to find where to insert into array in order of priority
	int size = m_MotorFunctions.length;
	for(int i=0; i<size; i++)
	{
		MotorFunction mf2 = (MotorFunction)m_MotorFunctions[i];

		if(mf.Priority() < mf2.Priority())
		{
			m_MotorFunctions.Splice(i, 0, mf);
			return;
		}
	}

	// Fell out of list, priority is higher than others. Add to the end.
	m_MotorFunctions.Add(mf);
}

public virtual void Update()
{
int size = m_MotorFunctions.length;
// Registration is lazy and happens on the first Update with an empty list.
if(size==0)
	{
		RegisterMotorFunctions();
		size = m_MotorFunctions.length;
	}

// Update in reverse- as we move threw the list any MF that needs to run will set things, duh.
	for(int i=m_MotorFunctions.length-1; i>=0; i--)
	{
		MotorFunction mf = (MotorFunction)m_MotorFunctions[i];
		mf.Update();
	}
}

public virtual void RegisterMotorFunctions()
{

}

/// <summary>
/// Scans in ascending order, so the lowest-priority active match is returned. Returns null if none
/// is active.
/// </summary>
public virtual MotorFunction GetActiveFunctionByResourceMask(int ResourceMask)
{
	int size = m_MotorFunctions.length;
	for(int i=0; i<size; i++)
	{
		MotorFunction mf = (MotorFunction)m_MotorFunctions[i];

		if((mf.Resources() & ResourceMask)!=0 && mf.CurrentModeId()!=LogicModeID.Inactive)
		{
			return mf;
		}
	}
	return null;
}

public virtual void DebugLog()
{
	int size = m_MotorFunctions.length;
	for(int i=0; i<size; i++)
	{
		MotorFunction mf = (MotorFunction)m_MotorFunctions[i];
		mf.DebugLog();
	}
}

public static void SetGlobalAnimMult(float m)
{
	m_GlobalAnimMult = m;
}

public static float GetGlobalAnimMult()
{
	return m_GlobalAnimMult;
}
public virtual Character GetCharacter()
{
	return m_Character;
}

public virtual void SetCharacter(Character c)
{
	m_Character = c;
}


		

	public virtual void Main()
	{
		
	}
}
