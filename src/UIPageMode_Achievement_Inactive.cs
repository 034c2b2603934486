/*
 * Hides the page's controls and checks on every Update for the AwardAchievement game mode,
 * switching to Active when that mode appears.
 */
using UnityEngine;

[System.Serializable]
public class UIPageMode_Achievement_Inactive:UIPageMode {

public override void Begin(int PreviousMode) {
	GetUIPage().SetControlsVisible(false);
}

public override void Update() {
	if (GameLogicController.CurrentModeIdS() == GameModes.AwardAchievement) {
		SetLogicMode(LogicModeID.Active);
	}
}

} // UIPageMode_Achievement_Inactive
