/*
 * Turns the character back toward the camera after it has faced away for a while. Inactive
 * compares the character's forward axis with the flattened camera position. After more than 10
 * seconds outside that cone it switches to Active, and facing the camera again resets the count.
 * Active plays a quarter-turn animation and holds the body at a camera-facing rotation until the
 * animation ends.
 */
using System;
using UnityEngine;


[System.Serializable]

// Mode Inactive

public class MFModeRotate_Inactive : MotorFunctionMode
{
	public float m_Timer;
	public MFModeRotate_Inactive ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		base.Begin(PreviousMode);
		m_Timer=0;
	}

	private bool IsWithinAngle()
	{
		// The camera position, with its height dropped, is used as a direction from the origin. A
		// dot product above 0.7 means the character's forward axis is within about 45 degrees of
		// it.
		Vector3 CamVec = Camera.main.transform.position;
		CamVec.y = 0;
		CamVec.Normalize();

		Vector3 CharVec = GetCharacter().GetGameObject().transform.rotation * new Vector3(0,0,1);
		float fDot = Vector3.Dot(CamVec, CharVec);

		return (fDot > 0.7f);
	}

	public override void Update()
	{
		if(!IsWithinAngle())
		{
			m_Timer+=Time.deltaTime;
			if(m_Timer>10) SetLogicMode(LogicModeID.Active);
		}
		else
		{
			m_Timer=0;
		}
	}
}

[System.Serializable]

public class MFModeRotate_Active : MotorFunctionMode
{
	public UnityEngine.Quaternion m_TargetRot;

	public MFModeRotate_Active ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		base.Begin(PreviousMode);

		SetAnim("turn_ccw_quarter");

		Quaternion InitialRot = GetCharacter().GetGameObject().transform.rotation;

		Transform body = GetCharacter().GetGameObject().transform;

		body.position = new Vector3(0,0,0);
		Vector3 CamVec = Camera.main.transform.position;
		CamVec.y=0;

		body.LookAt(CamVec);

		m_TargetRot = body.rotation;

		// Restoring the initial rotation means LookAt only computes the target, which Update then
		// applies.
		body.rotation = InitialRot;
	}

	public override void Update()
	{
		GetCharacter().GetGameObject().transform.rotation = m_TargetRot;
		base.Update();
	}

	public override void AnimEndedCallback()
	{
		SetLogicMode(LogicModeID.Inactive);
	}
}

[System.Serializable]

public class MotorFunction_Rotate : MotorFunction
{
	public MotorFunction_Rotate()
	{
	}

	public virtual void MotorFunction_React()
	{
		SetResources(MotorResources.WholeBody);
	}

	public override bool Initialise()
	{
		SetResources(MotorResources.WholeBody);

		RegisterMode(new MFModeRotate_Inactive(), LogicModeID.Inactive);
		RegisterMode(new MFModeRotate_Active(), LogicModeID.Active);

		SetLogicMode(LogicModeID.Inactive);

		return true;
	}

	public override void Main()
	{
		
	}
}
