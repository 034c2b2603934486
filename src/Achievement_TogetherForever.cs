/*
 * Earned when the girl's level reaches 100.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_TogetherForever : Achievement {
	
	public Achievement_TogetherForever () {
	}
	
	override public bool Update() {
		return GirlAttributes.GetLevel () >= 100;
	}
}
