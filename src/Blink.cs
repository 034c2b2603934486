/*
 * Makes the character blink at random intervals by alternating two modes. Inactive waits a random
 * delay, then switches to Active. Active plays the "blink" clip additively on its own layer,
 * counts down the clip's length on its own timer, and switches back to Inactive.
 * MotorFunction_Blink claims the eyes resource, registers both modes and starts in Inactive, so
 * the cycle runs from the start.
 */
using System;
using UnityEngine;

[Serializable]
public class MFModeBlink_Inactive : MotorFunctionMode
{
	private float m_Timer;
	
	public MFModeBlink_Inactive()
	{
	}
    
    public override void Begin(int PreviousMode) {
        base.Begin(PreviousMode);

        // Random.value lies in [0,1], so the wait is 0.1 to 5.1 seconds; a roll of 0.5 gives 2.6
        // seconds.
        m_Timer = 0.1f+UnityEngine.Random.value*5;
        
    }

    public override void Update() {
        m_Timer-=Time.deltaTime;
        if(m_Timer<=0) {
            SetLogicMode(LogicModeID.Active);
        }
    }
}

[Serializable]
public class MFModeBlink_Active : MotorFunctionMode
{
	public AnimationState m_AnimState;
	
	public float m_AnimLength;
	
	public MFModeBlink_Active()
	{
	}
    
    public override void Begin(int PreviousMode) {
        base.Begin(PreviousMode);
        
        GameObject go = GetCharacter().GetGameObject();
        if(go) {
            m_AnimState = go.animation["blink"];
            if(m_AnimState!=null) {
                m_AnimState.layer = 11;
                m_AnimState.speed = 1;
                // Additive blending lays the eyelid motion over the body animation already playing
                // instead of replacing it.
                m_AnimState.blendMode = AnimationBlendMode.Additive;
                m_AnimLength = m_AnimState.clip.length;
				
                go.animation.Play("blink");
            } else Debug.LogError("Unable to find blink animation");
        } else Debug.LogError("Unable to find animation node");
        
	}

    public override void Update() {
        // If the clip was not found, m_AnimLength keeps its earlier value, which is 0 at first and
        // at or below zero after any blink, so the next frame returns to Inactive.
        m_AnimLength-=Time.deltaTime;
        if(m_AnimLength<=0) {
            SetLogicMode(LogicModeID.Inactive);
        }
    }
}
	
[Serializable]
public class MotorFunction_Blink : MotorFunction
{
	public MotorFunction_Blink()
	{
		SetResources(MotorResources.Eyes);
	}
	
    public override bool Initialise() {
        RegisterMode(new MFModeBlink_Inactive(),LogicModeID.Inactive);
        RegisterMode(new MFModeBlink_Active(),LogicModeID.Active);
        SetLogicMode(LogicModeID.Inactive);
        // Unlike the other motor functions this returns false; MotorSystem ignores the result.
        return false;
    }
    
    public override void Main() {
    }
}
