/*
 * Plays a shaken animation when the device acceleration changes sharply. The function stores each
 * frame's acceleration, and its modes compare that stored value with the current reading through
 * ShouldShake. Inactive checks only when another mode has set MotorTasks.AllowShake for that
 * cycle, and it then consumes the flag. The modes run from Into to Active to OutOf and back to
 * Inactive, each step driven by an animation-end callback.
 */
using System;
using UnityEngine;


[System.Serializable]

// Mode base

public class MFModeShakeMode : MotorFunctionMode
{

	public MFModeShakeMode ()
	{
	}

	public virtual bool ShouldShake()
	{
		MotorFunction_Shake shake = (MotorFunction_Shake)(GetOwner());

		return (shake.ShouldShake());
	}
}

// Mode Inactive

[System.Serializable]

public class MFModeShake_Inactive : MFModeShakeMode
{
	public MFModeShake_Inactive ()
	{
	}

	public override void Update()
	{
		// Allow the MF to be exclusive and set it once per update to allow or not
		if(MotorTasks.AllowShake)
		{
			// Into is the entry step, and its begin animation has to finish before Active starts.
			if(ShouldShake()) SetLogicMode(LogicModeID.Into);

			// Clear for next cycle
			MotorTasks.AllowShake = false;
		}
	}
}

[System.Serializable]

public class MFModeShake_Into : MFModeShakeMode
{
	public MFModeShake_Into ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		base.Begin(PreviousMode);
		SetAnim("ex_shaken_begin");
	}

	public override void AnimEndedCallback()
	{
		SetLogicMode(LogicModeID.Active);
	}
}

[System.Serializable]

public class MFModeShake_OutOf : MFModeShakeMode
{
	public MFModeShake_OutOf ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		SetAnim("ex_shaken_end");
		base.Begin(PreviousMode);
	}

	public override void AnimEndedCallback()
	{
		SetLogicMode(LogicModeID.Inactive);
	}
}

[System.Serializable]

public class MFModeShake_Active : MFModeShakeMode
{
	/// <summary>
	/// Set by any shake during the loop, so the loop plays once more instead of moving to OutOf.
	/// </summary>
	public bool m_ShakenAgain;

	public MFModeShake_Active ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		base.Begin(PreviousMode);
		m_ShakenAgain = false;

		SetAnim("ex_shaken_loop");

		// Stats.AddShaken counts each entry into Active, not each replay of the loop.
		Stats.AddShaken();

		base.Begin(PreviousMode);
	}

	public override void Update()
	{
		base.Update();

		if(ShouldShake())
		{
			m_ShakenAgain = true;
		}
	}

	public override void AnimEndedCallback()
	{
		if(m_ShakenAgain)
		{
			SetAnim("ex_shaken_loop");
			m_ShakenAgain = false;
		}
		else
		{
			SetLogicMode(LogicModeID.OutOf);
		}
	}
}

[System.Serializable]

public class MotorFunction_Shake : MotorFunction
{
	// The first reading is the baseline, so entering a scene is not taken for a shake.
	Vector3 m_Acc = Input.acceleration;

	public MotorFunction_Shake ()
	{
		SetResources(MotorResources.WholeBody);
	}

	public override bool Initialise()
	{
		SetResources(MotorResources.WholeBody);

		RegisterMode(new MFModeShake_Inactive(), LogicModeID.Inactive);
		RegisterMode(new MFModeShake_Into(), LogicModeID.Into);
		RegisterMode(new MFModeShake_Active(), LogicModeID.Active);
		RegisterMode(new MFModeShake_OutOf(), LogicModeID.OutOf);

		SetLogicMode(LogicModeID.Inactive);

		return true;
	}

	public override void Update()
	{
		base.Update();
		m_Acc = Input.acceleration;
	}

	public virtual bool ShouldShake()
	{
		// The threshold 0.4225 is 0.65 squared, so a change in acceleration longer than 0.65
		// between readings counts as a shake. Comparing squared lengths avoids a square root.
		return (m_Acc - Input.acceleration).sqrMagnitude > 0.4225f;
	}

	public override void Main()
	{
	}
}
