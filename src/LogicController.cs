using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Holds registered modes by index; at most one is current, and -1 in both index and id means none.
/// </summary>
[Serializable]
public class LogicController
{
	/**
	 * A Unity:Array of LogicMode:
	 */
	protected Array m_LogicModes;
	
	private int m_CurrentModeIdx;
	private int m_CurrentModeId;

	public LogicController()
	{
		// Make sure no mode is current:
		m_CurrentModeIdx = -1;
		m_CurrentModeId = -1;
		
		Reset();
	}

	/// <summary>
	/// Drops every registered mode, so modes must be registered again after Initialise.
	/// </summary>
	public virtual void Reset()
	{
		m_LogicModes = new Array();
		m_CurrentModeIdx = -1;
		m_CurrentModeId = -1;
	}


	/// <summary>
	/// Initialises this instance.
	/// </summary>
	public virtual bool Initialise()
	{
		Reset();
		return true;
	}

	/// <summary>
	/// Registers a LogicMode m,with the given Id.
	/// The Id is just an arbitary integer, which is used to indicate which to move to next!
	/// </summary>
	/// <param name='m'>
	/// The LogicMode to register
	/// </param>
	/// <param name='id'>
	/// The Id to associate with this mode
	/// </param>
	public virtual bool RegisterMode( LogicMode m, int id )
	{
		// A null mode is refused and returns false without changing the list.
		if( m != null )
		{
			// Ids are not checked for duplicates; SetLogicMode picks the first mode registered
			// with a matching id.
			m.SetId( id );
			m.SetOwner( this );
			m_LogicModes.Add( m );
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Called once per frame.
	/// Calls the Update(...) function of the current mode.
	/// </summary>
	public virtual void Update()
	{
		if( m_CurrentModeIdx >= 0 )
		{
			LogicMode m = GetCurrentMode();
			if( m != null )
			{
				m.Update();
			}
		}
	}
	
	/// <summary>
	/// Gets the current mode.
	/// </summary>
	/// <returns>
	/// Returns The Mode belonging the the current ID.
	/// </returns>
	public virtual LogicMode GetCurrentMode()
	{
		if( m_CurrentModeIdx >= 0 )
		{
			return m_LogicModes[ m_CurrentModeIdx ] as LogicMode;
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Throws when no mode is current, because GetCurrentMode returns null then.
	/// </summary>
	public virtual int CurrentModeId()
	{
		return GetCurrentMode().GetId();
	}
		
	/// <summary>
	/// Returns false and leaves the current mode running when no registered mode has this id.
	/// </summary>
	public virtual bool SetLogicMode( int NextModeId )
	{	
		// Stop the current mode, if there is one
		// Find the index for this one
		// Begin ...
		for( int i = 0; i < m_LogicModes.length; ++i )
		{
			LogicMode m = m_LogicModes[ i ] as LogicMode;
			if( m.GetId() == NextModeId )
			{
				LogicMode oldMode = GetCurrentMode();
				// The old mode is told the next id before the new one begins; switching to the
				// current id still runs End then Begin.
				if( oldMode != null && m_CurrentModeId != -1 )
				{
					oldMode.End( NextModeId );
				}
				
				// Set new:
				int previousModeId = m_CurrentModeId;
				m_CurrentModeId = NextModeId;
				m_CurrentModeIdx = i;
				
				m.Begin( previousModeId );
				return true;
			}
		}
		
		return false;
	}
	
	public virtual void Main() {}
}
