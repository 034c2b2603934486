/*
 * Earned when the girl's level reaches 20.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_LaborOfLove : Achievement {
	
	public Achievement_LaborOfLove () {
	}
	
	override public bool Update() {
		return GirlAttributes.GetLevel () >= 20;
	}
}
