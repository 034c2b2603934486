/*
 * Earned once the shaken count reaches 10.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_ShakenNotStirred : Achievement {
	
	public Achievement_ShakenNotStirred () {
	}
	
	override public bool Update() {
		return Stats.GetShakenTimes () >= 10;	
	}
}
