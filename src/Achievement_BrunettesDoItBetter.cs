/*
 * Earned once the brunettes-in-a-row count reaches 5.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_BrunettesDoItBetter : Achievement {
	
	public Achievement_BrunettesDoItBetter () {
	}
	
	override public bool Update() {
		return Stats.GetBrunettesInARow () >= 5;	
	}
}
