/*
 * Hides the heart HUD and returns it to Active on the first frame the shared ShouldBeInactive test
 * is false.
 */
using System;

[Serializable]
    public class UIPageMode_Heart_Inactive : UIPageMode_Heart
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
