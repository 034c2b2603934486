/*
 * Earned when the girl's level reaches 10.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_PuppyLove : Achievement {
	
	public Achievement_PuppyLove () {
	}
	
	override public bool Update() {
		return GirlAttributes.GetLevel () >= 10;
	}
}
