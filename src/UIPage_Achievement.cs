/*
 * Creates the achievement page's three controls and two modes when a control factory exists,
 * starting in Inactive. The continue button is registered first so the active mode can reach it as
 * control 0. Initialise returns true even without a factory.
 */
using UnityEngine;

[System.Serializable]
public class UIPage_Achievement:UIPage {

public override void Main() {
}
public override bool Initialise() {
	if (UIControlFactory.HasInstance()) {
		RegisterControl(UIControlFactory.Instance().CreateControl("InGameAchievement_ButtonContinue"));
		RegisterControl(UIControlFactory.Instance().CreateControl("InGameAchievement_Title"));
		RegisterControl(UIControlFactory.Instance().CreateControl("InGameAchievement_TopHud"));

		RegisterMode(new UIPageMode_Achievement_Inactive(), LogicModeID.Inactive);
		RegisterMode(new UIPageMode_Achievement_Active(), LogicModeID.Active);
		SetLogicMode(LogicModeID.Inactive);
	}	
	return true;
}

} // UIPage_Achievement
