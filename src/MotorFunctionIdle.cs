/*
 * Keeps a mood-based idle animation running. Inactive switches to Active on its first update.
 * Active picks a random idle variant for the current mood on entry, and again each time an
 * animation ends. Each Active update permits shaking, and for good, neutral or intro moods it also
 * permits head tracking, through MotorTasks flags.
 */
using System;
using UnityEngine;


[System.Serializable]

// Mode Inactive

public class MFModeIdle_Inactive : MotorFunctionMode
{
	public MFModeIdle_Inactive ()
	{
	}

	public override void Update()
	{
		SetLogicMode(LogicModeID.Active);
	}
}

[System.Serializable]

public class MFModeIdle_Active : MotorFunctionMode
{
	public MFModeIdle_Active ()
	{
	}

	public override void Begin(int PreviousMode)
	{
		base.Begin(PreviousMode);
		SetIdleAnimation();
	}

	public override void Update()
	{
		base.Update();
		int mood = GirlAttributes.GetMood();
		// Idle turns head tracking on only for good, neutral or intro moods.
		if((mood & MoodTypes.Good) != 0 || (mood & MoodTypes.Neutral) != 0 || (mood & MoodTypes.Intro) != 0) {
			MotorTasks.AllowHeadtracking = true; // She likes you, let her look around a bit...
		}

		MotorTasks.AllowShake = true;
	}

	public override void End(int NextMode)
	{
		base.End(NextMode);
	}

	public override void AnimEndedCallback()
	{
		SetIdleAnimation();
	}

	public virtual void SetIdleAnimation()
	{
		int mood = GirlAttributes.GetMood();
		int animCount = 0;
		string poseID = null;
		// Bad is tested first, so a mood with both the Bad and Neutral bits uses the negative set.
		// Only the neutral set has 12 variants; the other two have 3.
		if((mood & MoodTypes.Bad) != 0) {
			poseID = "idle_negative_";
			animCount = 3;
		}
		else if((mood & MoodTypes.Neutral) != 0) {
			poseID = "idle_neutral_";
			animCount = 12;
		}
		else if((mood & (MoodTypes.Good | MoodTypes.Intro)) != 0) {
			poseID = "idle_positive_";
			animCount = 3;
		}
		else {
			Debug.LogError("Unhandled MoodType");
		}

		// This picks a numbered variant below the count, e.g. neutral mood 6 of 12, so
		// "idle_neutral_6".
		int variant = UnityEngine.Random.Range(0, animCount);
		string animName = poseID + variant;

		SetAnim(animName);
	}
	
}

[System.Serializable]

public class MotorFunction_Idle : MotorFunction
{
	public MotorFunction_Idle()
	{
		// The resource is set in the constructor, before Initialise registers the modes.
		SetResources(MotorResources.WholeBody);
	}

	public override bool Initialise()
	{
		RegisterMode(new MFModeIdle_Inactive(), LogicModeID.Inactive);
		RegisterMode(new MFModeIdle_Active(), LogicModeID.Active);

		SetLogicMode(LogicModeID.Inactive);

		return true;
	}

	public override void Main()
	{
		
	}
}
