/*
 * Shows the emote buttons and, each frame while an emote is being chosen and girl info is closed,
 * copies the clicked button index into UITasks.SelectedEmote; otherwise it goes Inactive.
 */
using System;

[Serializable]
    public class UIPageMode_PlayerEmote_Active : UIPageMode
    {
        public override void Begin(int PreviousMode)
        {
            GetUIPage().SetControlsVisible(true);
        }

        public override void Update()
        {
            if (UITasks.SelectEmote && !UITasks.ShowGirlInfo)
                UITasks.SelectedEmote = GetUIPage().GetClickedButtonIndex();
            else
                SetLogicMode(LogicModeID.Inactive);
        }
    }
