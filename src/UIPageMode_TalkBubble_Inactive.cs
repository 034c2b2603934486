/*
 * Hides the bubble until girl info is off and TalkBubble holds text, then switches to active.
 */
using System;

[Serializable]
public class UIPageMode_TalkBubble_Inactive : UIPageMode
{
public override void Begin (int PreviousMode)
{
GetUIPage().SetControlsVisible(false);
}

public override void Update ()
{
if (!UITasks.ShowGirlInfo && !string.IsNullOrEmpty(UITasks.TalkBubble) && UITasks.TalkBubble.Length > 0) {
SetLogicMode(LogicModeID.Active);
}
}
}
