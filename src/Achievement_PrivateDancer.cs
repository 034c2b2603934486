/*
 * Earned after at least one sexy dance.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_PrivateDancer : Achievement {
	
	public Achievement_PrivateDancer () {
	}
	
	override public bool Update() {
		return Stats.GetSexyDances() >= 1;	
	}
}
