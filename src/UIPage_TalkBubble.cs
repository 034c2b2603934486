/*
 * Registers the large bubble, then the text control that the active mode reads as control 1, plus
 * both modes, and starts inactive.
 */
using System;

[Serializable]
public class UIPage_TalkBubble : UIPage
{
public override bool Initialise ()
{
if (UIControlFactory.HasInstance()) {
RegisterControl(UIControlFactory.Instance().CreateControl("TalkBubble_Large"));
RegisterControl(UIControlFactory.Instance().CreateControl("TalkBubble_Text"));
RegisterMode(new UIPageMode_TalkBubble_Inactive(), LogicModeID.Inactive);
RegisterMode(new UIPageMode_TalkBubble_Active(), LogicModeID.Active);
SetLogicMode(LogicModeID.Inactive);
}
return true;
}

public override void Main ()
{
}
}
