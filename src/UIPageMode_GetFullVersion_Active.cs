/*
 * Shows and enables the full-version prompt and, each frame, acts on its two buttons or drops to
 * Inactive once UITasks.GetFullVersion is cleared.
 */
using System;

[Serializable]
    public class UIPageMode_GetFullVersion_Active : UIPageMode_GetFullVersion
    {
        public override void Begin(int PreviousMode)
        {
            base.GetUIPage().SetControlsVisible(true);
            base.GetUIPage().SetControlsEnabled(true);
        }

        public override void Update()
        {
            if (ShouldBeInactive())
                ((LogicMode)this).SetLogicMode(LogicModeID.Inactive);
            else
            {
                // Both buttons clear GetFullVersion, so the next Update sees ShouldBeInactive true
                // and hides the page; index 0 starts the unlock purchase, index 1 loads the
                // more-info scene.
                var num = base.GetUIPage().GetClickedButtonIndex();
                if (num == 0)
                {
                    UITasks.GetFullVersion = false;
                    UITasks.DoGetFullVersion = -1;
                    InAppPurchaseManager.BuyUnlockFullGame();
                }
                else if (num == 1)
                {
                    UITasks.GetFullVersion = false;
                    UITasks.DoGetFullVersion = -1;
                    Loader.DoLoad(Loader.SCENE_BUYMEMOREINFO);
                }
            }
        }
    }
