/*
 * Hides the full-version prompt and switches it to Active on the first frame
 * UITasks.GetFullVersion becomes true.
 */
using System;

[Serializable]
    public class UIPageMode_GetFullVersion_Inactive : UIPageMode_GetFullVersion
    {
        public override void Begin(int PreviousMode)
        {
            base.GetUIPage().SetControlsVisible(false);
        }

        public override void Update()
        {
            if (!ShouldBeInactive())
                ((LogicMode) this).SetLogicMode(LogicModeID.Active);
        }
    }
