/*
 * Keeps the menu bar visible but disabled while an emote is chosen. When SelectEmote clears it
 * returns to Active, and if ShouldBeInactive also holds, Inactive is requested afterwards in the
 * same update.
 */
using System;

[Serializable]
    public class UIPageMode_MenuBar_Disabled : UIPageMode_MenuBar
    {
        public override void Begin(int PreviousMode)
        {
            GetUIPage().SetControlsEnabled(false);
            GetUIPage().SetControlsVisible(true);
        }

        public override void Update()
        {
            if (!UITasks.SelectEmote)
                SetLogicMode(LogicModeID.Active);
            if (ShouldBeInactive())
                SetLogicMode(LogicModeID.Inactive);
        }
    }
