/*
 * Earned when the girl's level reaches 25.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_ShesAKeeper : Achievement {
	
	public Achievement_ShesAKeeper () {
	}
	
	override public bool Update() {
		return GirlAttributes.GetLevel () >= 25;
	}
}
