/*
 * Earned once the breakup count reaches 5.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_HeartBreaker : Achievement {
	
	public Achievement_HeartBreaker () {
	}
	
	override public bool Update() {
		return Stats.GetBreakupCount () >= 5;
	}
}
