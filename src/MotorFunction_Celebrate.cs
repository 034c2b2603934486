/*
 * Registers a whole-body celebrate motor function with an Inactive and an Active mode, and starts
 * it in Inactive after claiming its resource in Initialise.
 */
using System;
using UnityEngine;


[System.Serializable]
public class MotorFunction_Celebrate : MotorFunction
{
	public MotorFunction_Celebrate()
	{
	}
	public override bool Initialise()
	{
		SetResources(MotorResources.WholeBody);
		RegisterMode(new MFModeCelebrate_Inactive(), LogicModeID.Inactive);
		RegisterMode(new MFModeCelebrate_Active(), LogicModeID.Active);

		SetLogicMode(LogicModeID.Inactive);

		return true;
	}

	public override void Main()
	{
		
	}
}
