/*
 * Earned when the girl has the Mask_PrudeGeek dialogue type and her level is at least 20.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_FamilyMan : Achievement {
	
	public Achievement_FamilyMan () {
	}
	
	override public bool Update() {
		bool bconditionMet = GirlAttributes.HasDialogueType (DialogueType.Mask_PrudeGeek);
		if (bconditionMet) {
			bconditionMet = GirlAttributes.GetLevel () >= 20;
		}
		return bconditionMet;
	}
}
