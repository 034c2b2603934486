/*
 * A motor function is a logic controller with a priority and a bitmask of body resources, and it
 * belongs to a MotorSystem set through SetMotorSystem. Entering Inactive is always allowed.
 * Entering any other mode first asks the system for the active function using the same resources.
 * The switch goes ahead only if that function is missing or Inactive, is this function itself, or
 * has lower priority and goes Inactive when asked through ReleaseRequest.
 */
using System;
using UnityEngine;

[Serializable]
public class MotorFunction : LogicController
{
	private MotorSystem m_MotorSystem;
	
	private int m_Priority;
	
	private int m_ResourceMask;
	
	public MotorFunction()
	{
	}
	
    public virtual int Priority() {
        return m_Priority;
    }
    
    public virtual void SetPriority(int p) {
	m_Priority = p;
    }
	
    public virtual int Resources() {
	return m_ResourceMask;
    }

    protected virtual void SetResources(int r) {
	m_ResourceMask = r;
    }
	
    public override void Update() {
        // A zero mask would match no resource, so each function must set its mask in its
        // constructor or Initialise.
        if(m_ResourceMask==0)
            Debug.LogError("Resources were not initialised for "+this);
        base.Update();
    }

    public virtual void SetMotorSystem(MotorSystem ms) {
        m_MotorSystem = ms;
    }
    
    public virtual MotorSystem GetMotorSystem() {
        return m_MotorSystem;
    }

    public virtual void ReleaseRequest() {
        // Hands the release decision to the current mode. The base mode just goes Inactive, but a
        // mode can override ReleaseRequest and stay active.
        MotorFunctionMode mfm = (MotorFunctionMode) GetCurrentMode();
        mfm.ReleaseRequest();
    }
    
    public override bool SetLogicMode(int NextModeId) {
        if(NextModeId==LogicModeID.Inactive) {
            return base.SetLogicMode(NextModeId);
        }
        MotorFunction conflicting = m_MotorSystem.GetActiveFunctionByResourceMask(m_ResourceMask);
        if(conflicting!=null && conflicting.CurrentModeId()!=LogicModeID.Inactive) {
            // Strictly greater wins: priority 150 against 100 asks the other to release, while
            // equal priorities on different functions fall through to return false.
            if(Priority()>conflicting.Priority()) {        // attempt to de-activate the running function
                conflicting.ReleaseRequest();
                if(conflicting.CurrentModeId()==LogicModeID.Inactive) { // if it allows this transition, then do it
                    return base.SetLogicMode(NextModeId);
                }
				  
                return false;
            } else if(conflicting==this) {
						
                return base.SetLogicMode(NextModeId);
					
            }
			
            return false;
			  
        } else return base.SetLogicMode(NextModeId);
    }

    public virtual void DebugLog() {
        Debug.Log(this+" Priority="+m_Priority+" ResourceMask="+m_ResourceMask);
    }
    
    public override void Main() {
    }
}
