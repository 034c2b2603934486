/*
 * Earned once the shaken count reaches 30.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_UnstableRelationship : Achievement {
	
	public Achievement_UnstableRelationship () {
	}
	
	override public bool Update() {
		return Stats.GetShakenTimes () >= 30;	
	}
}
