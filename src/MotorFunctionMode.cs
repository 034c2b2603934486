/*
 * Base mode for motor functions that plays animations on the character's GameObject. SetAnim
 * resolves the clip, falling back to a random numbered variant, then starts it with a crossfade or
 * a plain play and records its name, length and layer. Update then calls AnimEndedCallback each
 * frame once the clip's time reaches that length. End stops the clip through StopAnim and clears
 * the recorded state, which also ends the callback checks. The character is reached through the
 * owning MotorFunction's MotorSystem.
 */
using System;
using UnityEngine;

[Serializable]
public class MotorFunctionMode : LogicMode
{
	private float m_AnimTimer;
	
	private float m_AnimLength;
	
	private AnimationState m_AnimState;
	
	private string m_AnimName;
		
	private int m_AnimLayer;
		
	public MotorFunctionMode()
	{
		m_AnimName = string.Empty;
	}

    public virtual MotorFunction GetMotorFunction() {
        return (MotorFunction) GetOwner();
    }

    public virtual Character GetCharacter() {
        MotorFunction mf = (MotorFunction) GetOwner();
        return mf.GetMotorSystem().GetCharacter();
    }

    public virtual void ReleaseRequest() {
        SetLogicMode(LogicModeID.Inactive);		
    }

	public virtual bool AnimAllowsHeadtracking(string animName)
	{
		// Scans the config keys disable_headtracking_on_anim_0, _1 and so on. The first empty
		// entry ends the list and returns true, and an entry that matches animName after trimming
		// returns false.
		for(int i=0;i>=0;++i) {
			string animstr = Config.GetString("disable_headtracking_on_anim_"+i);
			if(animstr.Length==0 || animstr==string.Empty) return true;
			animstr = animstr.Trim();
			if(animstr==animName) return false;
		}
		return true;
	}
	
    public virtual bool SetAnim(string animName) {
	return SetAnim(animName,false,0);
    }
	
    public virtual bool SetAnim(string animName,bool loopAnim) {
	return SetAnim(animName,loopAnim,0);
    }

    public virtual bool SetAnim(string animName,bool loopAnim,int layer) {
		if(animName==null || animName.Length==0) {
			Debug.LogError("MotorFunction.SetAnim(null or \"\")");
			return false;
		}
	GameObject go = GetCharacter().GetGameObject();
	if(go) {
	AnimationState AS = go.animation[animName];
	if(AS==null) {
		int numAnims = 0;
		// find a random one with the same prefix
		while(true) {
			AnimationState AS2 = go.animation[animName+"_"+numAnims];
			if(AS2!=null)
				++numAnims;
			else break;
		}
		
		if(numAnims>0) {
			animName = animName+"_"+UnityEngine.Random.Range(0,numAnims);
			AS = go.animation[animName];
		}
	}
    if(AS!=null) {
	m_AnimState = AS;
	m_AnimState.wrapMode = loopAnim ? WrapMode.Loop : WrapMode.ClampForever;
	m_AnimLength = m_AnimState.clip.length;
	m_AnimTimer = m_AnimLength-Time.deltaTime;
	m_AnimName = animName;
	m_AnimLayer = layer;
	// layer 0 anims blend over each-other, layer 1 layers atop
	if(go.animation.isPlaying && layer==0)
		go.animation.CrossFade(animName);
	else
		go.animation.Play(animName);
	// Resetting the time after CrossFade or Play restarts a clip that was already part-way
	// through, and Update's length check then measures from this call.
	go.animation[animName].time = 0; // always play anims from start
	VOPlayer.AnimPlayedCallback(animName);
	MotorTasks.AnimAllowsHeadtracking = AnimAllowsHeadtracking(animName);
	return true;
	}
	Debug.LogError("Unable to find animation '"+animName+"'");
	} else Debug.LogError("Unable to find animation node");
	Debug.LogError("Failed setting anim "+animName);
	return false;
    }

    public virtual void StopAnim() {
        if(m_AnimState!=null) {
            GameObject go = GetCharacter().GetGameObject();
		if(m_AnimLayer!=0) // layer 0 is managed and always played
			go.animation.Stop(m_AnimName);
		// Clearing the name stops Update from firing AnimEndedCallback for the old clip.
		ClearState();
        }
    }

    public override void End(int NextMode) {
        StopAnim();
    }
	
	public virtual void AnimEndedCallback()
	{

	}
	
    public override void Update() {
        base.Update();

        if(m_AnimName!=null && m_AnimName.Length>0 
            && GetCharacter()!=null 
            && GetCharacter().GetGameObject()!=null
            && GetCharacter().GetGameObject().animation[m_AnimName]!=null) { 
	       float animTime = GetCharacter().GetGameObject().animation[m_AnimName].time;
	       // This fires on every frame while the time is at or past the length, not just once. An
	       // override that neither changes mode nor stops the clip is called again each frame.
	       if(animTime>=m_AnimLength) AnimEndedCallback();
        }
    }

    public virtual AnimationState AnimState() {
        return m_AnimState;
    }
    
    private void ClearState() {
        m_AnimLength = 0;
        m_AnimTimer = 0;
        m_AnimState = null;
        m_AnimName = string.Empty;
	m_AnimLayer = 0;
    }

}
