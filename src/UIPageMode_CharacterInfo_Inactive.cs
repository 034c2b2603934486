/*
 * Hides the page's controls and switches to Active once UITasks.ShowGirlInfo is set, checked on
 * every Update.
 */
using UnityEngine;

[System.Serializable]
public class UIPageMode_CharacterInfo_Inactive:UIPageMode {

public override void Begin(int PreviousMode) {
	GetUIPage().SetControlsVisible(false);
}

public override void Update() {
	if (UITasks.ShowGirlInfo) {
		SetLogicMode(LogicModeID.Active);
	}
}

} // UIPageMode_CharacterInfo_Inactive
