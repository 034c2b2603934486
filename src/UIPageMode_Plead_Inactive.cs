/*
 * Hides the plead controls, then switches to active once ShouldBeInactive stops holding.
 */
using System;

[Serializable]
public class UIPageMode_Plead_Inactive : UIPageMode_Plead
{
public override void Begin (int PreviousMode)
{
GetUIPage().SetControlsVisible(false);
}

public override void Update ()
{
if (!ShouldBeInactive()) {
SetLogicMode(LogicModeID.Active);
}
}
}
