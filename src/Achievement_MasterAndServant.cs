/*
 * Earned when the girl has the Mask_Alpha dialogue type and her level is at least 20.
 */
using System;

using UnityEngine;

[Serializable]
public class Achievement_MasterAndServant : Achievement {
	
	public Achievement_MasterAndServant () {
	}
	
	override public bool Update() {
		bool bconditionMet = GirlAttributes.HasDialogueType (DialogueType.Mask_Alpha);
		if (bconditionMet) {
			bconditionMet = GirlAttributes.GetLevel () >= 20;
		}
		return bconditionMet;
	}
}
