using System;

[Serializable]
    public class UIPageMode_PlayerEmote_Active : UIPageMode
    {
        public override void Begin(int PreviousMode)
        {
            base.GetUIPage().SetControlsVisible(true);
        }

        public override void Update()
        {
            // Writes the clicked index every frame, including the no-click value.
            if (UITasks.SelectEmote && !UITasks.ShowGirlInfo)
                UITasks.SelectedEmote = base.GetUIPage().GetClickedButtonIndex();
            else
                ((LogicMode) this).SetLogicMode(LogicModeID.Inactive);
        }
    }
