/*
 * Plays a talking animation and shows the line in a talk bubble while MotorTasks.Speak holds text.
 * Inactive switches to Active when Speak is non-empty. Active prefers the animation attached to
 * the last girl statement, and falls back to a generic one chosen by line length against two
 * config thresholds. Ending the mode clears Speak, which stops Inactive from restarting it at
 * once.
 */
using System;
using UnityEngine;


[System.Serializable]

// Mode Inactive

public class MFModeSpeak_Inactive : MotorFunctionMode
{
	public MFModeSpeak_Inactive ()
	{
	}

	public override void Update()
	{
		if(MotorTasks.Speak!=null && MotorTasks.Speak.Length>0)
		{
			SetLogicMode(LogicModeID.Active);
		}
	}
	
}

[System.Serializable]

public class MFModeSpeak_Active : MotorFunctionMode
{
	public MFModeSpeak_Active ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		base.Begin(PreviousMode);

		SetupSpeakAnim();
		UITasks.TalkBubble = MotorTasks.Speak;
		if(Build.GetDebugMenuEnabled()) Debug.Log("Speaking line " + MotorTasks.Speak);
	}

	public virtual void SetupSpeakAnim()
	{
		string anim=string.Empty;
		bool animSet=false;

		if(MotorTasks.LastGirlStatement != null && MotorTasks.LastGirlStatement.Anim.Length>0)
		{
			anim = MotorTasks.LastGirlStatement.Anim;
			animSet = SetAnim(anim); // Returns false if the anim is missing, or true if it has been set.
		}

		if(!animSet)
		{
			// For example, if the medium threshold were 20 and the long one 60, a 45-character
			// line would get comment_gen_med.
			if(MotorTasks.Speak.Length < Config.GetInt("MediumSentenceThreshold"))
			{
				anim = "comment_gen_short";
			}
			else
			if(MotorTasks.Speak.Length < Config.GetInt("LongSentenceThreshold"))
			{
				anim = "comment_gen_med";
			}
			else
			{
				anim = "comment_gen_long";
			}
			animSet = SetAnim(anim);
		}
	}

	public override void AnimEndedCallback()
	{
		// In Breakup mode the mode stays Active after the animation ends, unless the dialog
		// debugger is active.
		if(DialogDebugger.s_IsActive || GameLogicController.CurrentModeIdS()!=GameModes.Breakup) SetLogicMode(LogicModeID.Inactive);
	}

	public override void End(int NextMode)
	{
		MotorTasks.Speak = string.Empty;
		base.End(NextMode);
	}

	public override void Update()
	{
		base.Update();
		MotorTasks.AllowHeadtracking = true;
	}

}

[System.Serializable]

public class MotorFunction_Speak : MotorFunction
{
	public MotorFunction_Speak ()
	{
	}

	public override bool Initialise()
	{
		SetResources(MotorResources.WholeBody);
		RegisterMode(new MFModeSpeak_Inactive(), LogicModeID.Inactive);
		RegisterMode(new MFModeSpeak_Active(), LogicModeID.Active);

		SetLogicMode(LogicModeID.Inactive);

		return true;
	}

	public override void Main()
	{
	}
}
