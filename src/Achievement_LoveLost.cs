/*
 * Earned when Stats.MaxLostLevel reaches 20.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_LoveLost : Achievement {
	
	public Achievement_LoveLost () {
	}
	
	override public bool Update() {
		return Stats.MaxLostLevel() >= 20;	
	}
}
