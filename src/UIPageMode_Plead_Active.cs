/*
 * Shows and enables the plead controls and clears the pending choice to -1. Each update stores
 * button 0 as Breakup or button 1 as ActivitySelect in UITasks, until ShouldBeInactive sends the
 * page back to inactive.
 */
using System;
using UnityEngine;

[Serializable]
public class UIPageMode_Plead_Active : UIPageMode_Plead
{
public override void Begin (int PreviousMode)
{
GetUIPage().SetControlsVisible(true);
GetUIPage().SetControlsEnabled(true);
UITasks.PleadNextGameMode = -1;
}

public override void Update ()
{
if (ShouldBeInactive()) {
SetLogicMode(LogicModeID.Inactive);
return;
}
int clickedButton = GetUIPage().GetClickedButtonIndex();
if (clickedButton == 0) {
UITasks.PleadNextGameMode = GameModes.Breakup;
} else if (clickedButton == 1) {
UITasks.PleadNextGameMode = GameModes.ActivitySelect;
}
}
}
