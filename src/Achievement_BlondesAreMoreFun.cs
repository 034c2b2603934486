/*
 * Earned once the blondes-in-a-row count reaches 5.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_BlondesAreMoreFun : Achievement {
	
	public Achievement_BlondesAreMoreFun () {
	}
	
	override public bool Update() {
		return Stats.GetBlondesInARow () >= 5;
	}
}
