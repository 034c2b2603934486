/*
 * Earned when the girl has the Mask_Diva dialogue type and her level is at least 20.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_ClassAct : Achievement {
	
	public Achievement_ClassAct () {
	}
	
	override public bool Update() {
		bool bconditionMet = GirlAttributes.HasDialogueType (DialogueType.Mask_Diva);
		if (bconditionMet) {
			bconditionMet = GirlAttributes.GetLevel () >= 20;
		}
		return bconditionMet;
	}
}
