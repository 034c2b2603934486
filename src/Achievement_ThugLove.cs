/*
 * Earned when the girl has the Mask_Ghetto dialogue type and her level is at least 20.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_ThugLove : Achievement {
	
	public Achievement_ThugLove () {
	}
	
	override public bool Update() {
		bool bconditionMet = GirlAttributes.HasDialogueType (DialogueType.Mask_Ghetto);
		if (bconditionMet) {
			bconditionMet = GirlAttributes.GetLevel () >= 20;
		}
		return bconditionMet;
	}
}
