/*
 * Earned after telling someone at least once.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_TellSomeone : Achievement {
	
	public Achievement_TellSomeone () {
	}
	
	override public bool Update() {
		return Stats.GetTellSomeoneCount() >= 1;	
	}
}
