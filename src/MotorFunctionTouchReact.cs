using UnityScript.Lang;
using UnityEngine;


[System.Serializable]

// Mode Inactive

public class MFModeTouchReact_Inactive : MotorFunctionMode
{
	public MFModeTouchReact_Inactive ()
	{
	}

	public override void Update()
	{
		// If the mode switch is refused, the touch is discarded, so it is not retried every frame.
		if(MotorTasks.TouchBodyPart!=-1 && !SetLogicMode(LogicModeID.Active))
		{
			// Failed because reaction to this body part is exclusive, or probably now because MG/MB has decided to have no girl specific react.
			MotorTasks.TouchBodyPart=-1;
		}
	}
	
}

[System.Serializable]

public class MFModeTouchReact_Active : MotorFunctionMode
{
	public Array m_PosAnims;
	public Array m_NegAnims;
	public int m_BodyPart;
	public float m_Timer;

	public MFModeTouchReact_Active ()
	{
		m_BodyPart=-1;

		// Building anim lists here because using the simple form to create them means that they are created as static variables and only get instantiated
		// when used for the first time, which means that they're the same at the start of each playthu.

		m_PosAnims = new Array ();

		m_PosAnims.Add("touch_face_pos");
		m_PosAnims.Add("touch_leg_pos");
		m_PosAnims.Add("touch_waist_pos");
		m_PosAnims.Add("touch_chest_pos");

		m_NegAnims = new Array();

		m_NegAnims.Add("touch_face_neg");
		m_NegAnims.Add("touch_leg_neg");
		m_NegAnims.Add("touch_waist_neg");
		m_NegAnims.Add("touch_chest_neg");


	}

	public virtual void TouchReactMVG()
	{
		 // This mimics the choices made in the Matlab test game
		int moodbonus=0;
		int mood = GirlAttributes.GetMood();
		// Only a mood of exactly Good earns the bonus. Combined flags count as not Good.
		if(mood == MoodTypes.Good) moodbonus = 4;
		else moodbonus = -4;

		int level = GirlAttributes.GetLevel();

		// For example, touching part 1 in a Good mood at level 2 gives (1+1)*2 - 4 - 2 = -2, so
		// the reaction is positive.
		int score = (1+MotorTasks.TouchBodyPart)*2;
		score = score - moodbonus - level;
		string anim=string.Empty;
		
		// Any mood other than Good always gives the negative reaction, whatever the score.
		if(score>0 || GirlAttributes.GetMood() != MoodTypes.Good)
		{ // Bad
			// Indexes by body part. Parts 0 to 3 map to face, leg, waist and chest in list order.
			anim = (string)m_NegAnims[MotorTasks.TouchBodyPart];
			// A negative touch reaction costs 25 score.
			GirlAttributes.ProcessScoreChange(-25);
		}
		else
		{ // Good
			anim = (string)m_PosAnims[MotorTasks.TouchBodyPart];
		}

		SetAnim(anim);
	}

	public virtual void TouchReactMVB()
	{
		string anim=string.Empty;

		if(GirlAttributes.GetMood() == MoodTypes.Bad)
		{
			anim = (string)m_NegAnims[MotorTasks.TouchBodyPart];
			GirlAttributes.ProcessScoreChange(-25);
		}
		else
		{
			anim = (string)m_PosAnims[MotorTasks.TouchBodyPart];
		}

		SetAnim(anim);
	}

	public override void Begin(int PreviousMode)
	{
		m_BodyPart = MotorTasks.TouchBodyPart;
		m_Timer=0;

		if(Build.IsMVG()) TouchReactMVG();
		else TouchReactMVB();
		base.Begin(PreviousMode);
	}

	public override void AnimEndedCallback()
	{
		SetLogicMode(LogicModeID.Inactive);
	}

	public override void End(int NextMode)
	{
		MotorTasks.TouchBodyPart = -1;
	}

	public override void Update()
	{
		base.Update();
		MotorTasks.AllowHeadtracking = true;

		// Check for additional new touches to move into that reaction
		m_Timer+=Time.deltaTime;

		// After 0.5 seconds, a touch on a different part restarts the reaction. A repeat touch on
		// the same part is ignored until End clears it.
		if(m_Timer>0.5f)
		{
			if(MotorTasks.TouchBodyPart!=-1 && MotorTasks.TouchBodyPart!=m_BodyPart)
			{
				Begin(LogicModeID.Inactive);
			}
		}
	}

}

[System.Serializable]

public class MotorFunction_TouchReact : MotorFunction
{
	public MotorFunction_TouchReact ()
	{
		SetResources(MotorResources.WholeBody);
	}

	public override bool Initialise()
	{
		SetResources(MotorResources.WholeBody);

		RegisterMode(new MFModeTouchReact_Inactive(), LogicModeID.Inactive);
		RegisterMode(new MFModeTouchReact_Active(), LogicModeID.Active);
		SetLogicMode(LogicModeID.Inactive);

		return true;
	}

	public override void Main()
	{
		
	}
}
