/*
 * Earned once the shaken count reaches 100.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_VirtualAbuse : Achievement {
	
	public Achievement_VirtualAbuse () {
	}
	
	override public bool Update() {
		return Stats.GetShakenTimes () >= 100;	
	}
}
