/*
 * Earned once the red-hair-in-a-row count reaches 5.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_PlayingWithFire : Achievement {
	
	public Achievement_PlayingWithFire () {
	}
	
	override public bool Update() {
		return Stats.GetRedHairInARow () >= 5;
	}
}
