using UnityEngine;

[System.Serializable()]
public class LogicModeID
{
	// Constants
	public static int Inactive = 0;
	
	// Denotes transition from Inactive->Active
	public static int Into = 1;
	
	// Constant
	public static int Active = 2;
	
	// Denotes transition from Active->Inactive
	public static int OutOf = 3;
	
	// Disabled mode - does very little
	public static int Disabled = 4;
	
	// Mode responsible for logic of playing 'activities'
	public static int Activities = 5;

	// Mode responsible for logic of playing 'direct actions'
	public static int Actions = 6;

	// Mode responsible for logic of player interacting with objects
	public static int Interact = 7;
	
	// Mode responsible for logic of speech
	public static int Speak = 8;
	
	// Stats upon which the following will be defined
	public static int User = 1000;
}

/// <summary>
/// Base state for a LogicController; Ids default to -1 until SetId is called.
/// </summary>
[System.Serializable()]
public class LogicMode
{
	private int m_Id;
	private LogicController m_Owner;

	public LogicMode()
	{
		m_Id = -1;
	}
	
	// Public Part
	
	public virtual void SetId(int i)
	{
		m_Id = i;
	}
	
	public virtual int GetId()
	{
		return m_Id;
	}
	
	public virtual void SetOwner(LogicController o)
	{
		m_Owner = o;
	}
	
	public virtual LogicController GetOwner()
	{
		return m_Owner;
	}
	
	public virtual bool SetLogicMode(int NextModeId)
	{
		// Needs SetOwner first, or the owner reference is null.
		return m_Owner.SetLogicMode(NextModeId);
	}
	
	// Meant to be overriden
	
	public virtual void Update()
	{}
	
	// Called when a controller moves into this state
	public virtual void Begin(int PreviousMode)
	{}
	
	// Called when a controller moves out of this state
	public virtual void End(int NextMode)
	{}

}
