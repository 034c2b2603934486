/*
 * Plays a short hit reaction when a hit is posted to MotorTasks. Inactive watches the shared
 * HitBodyPart field and switches to Active. Active picks a slap or punch animation from the part
 * and direction, then clears both fields so one hit starts one reaction. It returns to Inactive
 * when the animation ends.
 */
using System;
using UnityEngine;


[System.Serializable]

// Mode base

public class MFModeHitReact : MotorFunctionMode
{
	public MFModeHitReact ()
	{
	}

	public virtual bool KickInCondition()
	{
		return MotorTasks.HitBodyPart != -1;
	}

	public virtual void ClearKickInConditions()
	{
		MotorTasks.HitBodyPart = -1;
		MotorTasks.HitBodyPartDirection = -1;
	}
}


[System.Serializable]

public class MFModeHitReact_Inactive : MFModeHitReact
{
	public MFModeHitReact_Inactive ()
	{
	}

	public override void Update()
	{
		if(KickInCondition()) SetLogicMode(LogicModeID.Active);
	}
}

[System.Serializable]

public class MFModeHitReact_Active : MFModeHitReact
{
	public float m_Timer;

	public MFModeHitReact_Active ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		base.Begin(PreviousMode);
		string anim=string.Empty;

		// Part 0 with direction 0 or 1 picks a face slap. Any other part uses only the direction,
		// so part 2 with direction 1 gives punch_body_right. A direction outside 0 and 1 leaves
		// anim empty.
		if(MotorTasks.HitBodyPart==0 && MotorTasks.HitBodyPartDirection==0) anim = "slap_face_right";
		else if(MotorTasks.HitBodyPart==0 && MotorTasks.HitBodyPartDirection==1) anim = "slap_face_left";
		else if(MotorTasks.HitBodyPartDirection==0) anim = "punch_body_left";
		else if(MotorTasks.HitBodyPartDirection==1) anim = "punch_body_right";

		SetAnim(anim);

		m_Timer=0;

		// Clear inputs to this mode once the animation has been set
		ClearKickInConditions();
	}

	public override void Update()
	{
		base.Update();
		m_Timer += Time.deltaTime;
		if(m_Timer>0.4f && KickInCondition()) // 0.4 second minimum interval between two animations, and a new condition (another kick, during an existing kick)
		{
			// Restarting through Begin with the current id repeats the animation choice and resets
			// the timer to zero.
			Begin(GetId());
		}
		else // Otherwise clear whatever came in meanwhile
		{
			ClearKickInConditions();
		}
	}

	public override void AnimEndedCallback()
	{
		SetLogicMode(LogicModeID.Inactive);
	}

	public override void End(int NextMode)
	{
		// Clearing on exit too keeps a hit that arrived late from restarting the reaction at once
		// from Inactive.
		ClearKickInConditions();
	}
}


[System.Serializable]

public class MotorFunction_HitReact : MotorFunction
{
	public MotorFunction_HitReact()
	{
	}

	public virtual void MotorFunction_React()
	{
		SetResources(MotorResources.WholeBody);
	}

	public override bool Initialise()
	{
		SetResources(MotorResources.WholeBody);

		RegisterMode(new MFModeHitReact_Inactive(), LogicModeID.Inactive);
		RegisterMode(new MFModeHitReact_Active(), LogicModeID.Active);

		SetLogicMode(LogicModeID.Inactive);

		return true;
	}

	public override void Main()
	{
		
	}
}
