/*
 * Earned once the breakup count reaches 50.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_Heartless : Achievement {
	
	public Achievement_Heartless () {
	}
	
	override public bool Update() {
		return Stats.GetBreakupCount () >= 50;	
	}
}
