/*
 * Earned once three or more girls have been dated.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_ThreesCompany : Achievement {
	
	public Achievement_ThreesCompany () {
	}
	
	override public bool Update() {
		return Stats.GetGirlsDated() >= 3;	
	}
}
