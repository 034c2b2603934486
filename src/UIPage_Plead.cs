/*
 * Registers the leave control, whose variant depends on Build.IsMVG, then the stay control and
 * both modes, and starts inactive. With no control factory nothing is registered, yet true is
 * returned.
 */
using System;

[Serializable]
public class UIPage_Plead : UIPage
{
public override bool Initialise ()
{
if (UIControlFactory.HasInstance()) {
if (Build.IsMVG()) {
RegisterControl(UIControlFactory.Instance().CreateControl("Plead_Leave_MVG"));
} else {
RegisterControl(UIControlFactory.Instance().CreateControl("Plead_Leave_MVB"));
}
RegisterControl(UIControlFactory.Instance().CreateControl("Plead_Stay"));
RegisterMode(new UIPageMode_Plead_Inactive(), LogicModeID.Inactive);
RegisterMode(new UIPageMode_Plead_Active(), LogicModeID.Active);
SetLogicMode(LogicModeID.Inactive);
}
return true;
}

public override void Main ()
{
}
}
