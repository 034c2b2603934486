/*
 * Hides the emote buttons until an emote must be chosen while girl info is closed, then switches
 * to Active.
 */
using System;

[Serializable]
    public class UIPageMode_PlayerEmote_Inactive : UIPageMode
    {
        public override void Begin(int PreviousMode)
        {
            GetUIPage().SetControlsVisible(false);
        }

        public override void Update()
        {
            if (UITasks.SelectEmote && !UITasks.ShowGirlInfo)
                SetLogicMode(LogicModeID.Active);
        }
    }
