/*
 * Plays a celebration when MotorTasks.Celebrate is raised. Inactive polls the flag each frame, and
 * Active plays a random celebration clip with headtracking allowed and returns to Inactive when
 * the clip ends. End clears the flag so the celebration does not fire again.
 */
using System;
using UnityEngine;

[Serializable]
public class MFModeCelebrate_Inactive : MotorFunctionMode
{
	public MFModeCelebrate_Inactive()
	{
	}

    public override void Update() {
        if(MotorTasks.Celebrate==true) {
            SetLogicMode(LogicModeID.Active);
        }
    }
}

[Serializable]
public class MFModeCelebrate_Active : MotorFunctionMode
{
	public MFModeCelebrate_Active()
	{
	}
    
    public override void Begin(int PreviousMode) {
        base.Begin(PreviousMode);
        // Range(0,3) returns 0, 1 or 2, so the name is celebrate_01 to celebrate_03.
        string anim = "celebrate_0"+(UnityEngine.Random.Range(0,3)+1);
        SetAnim(anim);
    }

    public override void AnimEndedCallback() {
        SetLogicMode(LogicModeID.Inactive);
    }

    public override void Update() {
        base.Update();
        MotorTasks.AllowHeadtracking = true;
    }
    
    public override void End(int NextMode) {
        MotorTasks.Celebrate = false;
        base.End(NextMode);
    }


}
