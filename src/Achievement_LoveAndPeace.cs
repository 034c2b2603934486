/*
 * Earned when the girl has the Mask_Hippie dialogue type and her level is at least 20.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_LoveAndPeace : Achievement {
	
	public Achievement_LoveAndPeace () {
	}
	
	override public bool Update() {
		bool bconditionMet = GirlAttributes.HasDialogueType (DialogueType.Mask_Hippie);
		if (bconditionMet) {
			bconditionMet = GirlAttributes.GetLevel () >= 20;
		}
		return bconditionMet;
	}
}
