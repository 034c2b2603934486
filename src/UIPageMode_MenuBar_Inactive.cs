/*
 * Hides the menu bar and switches it to Active on the first frame the shared ShouldBeInactive test
 * is false.
 */
using System;

[Serializable]
    public class UIPageMode_MenuBar_Inactive : UIPageMode_MenuBar
    {
        public override void Begin(int PreviousMode)
        {
            GetUIPage().SetControlsVisible(false);
        }

        public override void Update()
        {
            if (!ShouldBeInactive())
                SetLogicMode(LogicModeID.Active);
        }
    }
