using UnityScript.Lang;
using UnityEngine;


[System.Serializable]

// Mode Inactive

public class MFModeReact_Inactive : MotorFunctionMode
{
	public MFModeReact_Inactive ()
	{
	}

	public override void Update()
	{
		if(MotorTasks.DoReact) SetLogicMode(LogicModeID.Active);
	}
}

[System.Serializable]

public class MFModeReact_Active : MotorFunctionMode
{
	private Array m_PosAnims;
	private Array m_NeutralAnims;
	private Array m_NegAnims;
	private float m_NoAnimTimer;

	public MFModeReact_Active ()
	{
		// Building anim lists here because using the simple form to create them means that they are created as static variables and only get instantiated
		// when used for the first time, which means that they're the same at the start of each playthu.

		m_PosAnims = new Array();

		m_PosAnims.Add("react_approval_0");
		m_PosAnims.Add("react_approval_1");
		m_PosAnims.Add("react_giggle");
		m_PosAnims.Add("react_laugh");
		m_PosAnims.Add("react_excited");
		m_PosAnims.Add("react_kiss");
		m_PosAnims.Add("react_sexy");
		m_PosAnims.Add("react_relief");
		m_PosAnims.Add("react_happy");


		m_NeutralAnims = new Array();

		m_NeutralAnims.Add("react_neutral_0");
		m_NeutralAnims.Add("react_neutral_1");

		m_NegAnims = new Array();

		m_NegAnims.Add("react_bored");
		m_NegAnims.Add("react_confused");
		m_NegAnims.Add("react_disapproval_0");
		m_NegAnims.Add("react_disapproval_1");
		m_NegAnims.Add("react_disgusted");
		m_NegAnims.Add("react_frustrated");
		m_NegAnims.Add("react_bitchy");
		m_NegAnims.Add("react_angry");
		m_NegAnims.Add("react_surprised");
		m_NegAnims.Add("react_disappointed");
		m_NegAnims.Add("react_tired");
		m_NegAnims.Add("react_shock");
	}

	/// <summary>
	/// Uses an explicit ReactAnimation first. Otherwise it picks a random clip from the list that
	/// matches the sign of ScoreChange.
	/// </summary>
	public override void Begin(int PreviousMode)
	{
		string anim=string.Empty;

		// Reaction anim is specified
		if(MotorTasks.ReactAnimation!=null && MotorTasks.ReactAnimation.Length>0)
		{
			anim = MotorTasks.ReactAnimation;
		}
		else
		// Reaction anim is not set. Pick one based on the meta data from the bema
		if(MotorTasks.ScoreChange > 0)
		{
			// A random index below the list length, e.g. 4 of 9, "react_excited".
			anim = (string)m_PosAnims[UnityEngine.Random.Range(0, m_PosAnims.length)];
		}
		else if(MotorTasks.ScoreChange < 0)
		{
			anim = (string)m_NegAnims[UnityEngine.Random.Range(0, m_NegAnims.length)];
		}
		else
		{
			anim = (string)m_NeutralAnims[UnityEngine.Random.Range(0, m_NeutralAnims.length)];
		}

		// SetAnim returns false when the clip is missing. No end callback will come then, so a 3
		// second timeout ends the mode instead.
		if(!SetAnim(anim))
		{
			m_NoAnimTimer = 3;
		}

		// Runs after SetAnim, unlike most other modes, which call base.Begin first.
		base.Begin(PreviousMode);
	}

	public override void Update()
	{
		base.Update();

		// If the anim was missing, this counts down and then exits the mode, so we don't get stuck in the sad rubber duck state
		if(m_NoAnimTimer>0)
		{
			m_NoAnimTimer-=Time.deltaTime;
			if(m_NoAnimTimer<=0)
			{
				m_NoAnimTimer=0;
				SetLogicMode(LogicModeID.Inactive);
			}
		}
		MotorTasks.AllowHeadtracking=true;
	}

	public override void AnimEndedCallback()
	{
		SetLogicMode(LogicModeID.Inactive);
	}

	public override void End(int NextMode)
	{
		// Clears the request so Inactive does not re-enter straight away.
		MotorTasks.DoReact=false;
		MotorTasks.ReactAnimation=null;
	}
}

[System.Serializable]

public class MotorFunction_React : MotorFunction
{
	public MotorFunction_React()
	{
		SetResources(MotorResources.WholeBody);
	}
	public override bool Initialise()
	{
		SetResources(MotorResources.WholeBody);

		RegisterMode(new MFModeReact_Inactive(), LogicModeID.Inactive);
		RegisterMode(new MFModeReact_Active(), LogicModeID.Active);

		SetLogicMode(LogicModeID.Inactive);

		return true;
	}

	public override void Main()
	{
		
	}
}
