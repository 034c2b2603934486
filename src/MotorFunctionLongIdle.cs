using System;
using UnityEngine;

[System.Serializable]

// Mode Inactive

public class MFModeLongIdle_Inactive : MotorFunctionMode
{
	private float m_Timer;
	public MFModeLongIdle_Inactive ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		base.Begin(PreviousMode);
		m_Timer=0;
	}

	public override void Update()
	{
		// Refresh long idle wait timer and switch active mode, if another motor function
		// with a higher priority that uses the same resources has been active for the
		// last update cycle.
		MotorFunction mf = GetMotorFunction().GetMotorSystem().GetActiveFunctionByResourceMask(MotorResources.WholeBody);

		int priority=0;
		if(mf!=null) priority = mf.Priority();

		// The timer grows while nothing of higher priority holds the body. This includes this
		// function itself being active.
		if(priority <= GetMotorFunction().Priority())
		{
			m_Timer+=Time.deltaTime;
		}
		else
		{
			m_Timer=0;
		}

		// Fires after more than 20 seconds of uninterrupted idling.
		if(m_Timer>20) SetLogicMode(LogicModeID.Active);
	}
}

[System.Serializable]

public class MFModeLongIdle_Active : MotorFunctionMode
{
	public MFModeLongIdle_Active ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		base.Begin(PreviousMode);
		SetAnim("ex_long_wait_begin");
	}

	public override void Update()
	{
		base.Update();
		MotorTasks.AllowShake = true;
	}

	public override void AnimEndedCallback()
	{
		// Repeats the loop clip for as long as this mode stays active.
		SetAnim("ex_long_wait_loop");
	}
}

[System.Serializable]

public class MotorFunction_LongIdle : MotorFunction
{
	public MotorFunction_LongIdle ()
	{
		SetResources(MotorResources.WholeBody);
	}

	public override bool Initialise()
	{
		RegisterMode(new MFModeLongIdle_Inactive(), LogicModeID.Inactive);
		RegisterMode(new MFModeLongIdle_Active(), LogicModeID.Active);

		SetLogicMode(LogicModeID.Inactive);

		return true;
	}

	public override void Main()
	{
		
	}
}
