/*
 * Builds the full-version prompt with two buttons and two modes, starting Inactive so the prompt
 * appears only after UITasks.GetFullVersion is set.
 */
using System;

[Serializable]
    public class UIPage_GetFullVersion : UIPage
    {
        public override bool Initialise()
        {
            // Without a UIControlFactory instance the page stays empty, but Initialise still
            // returns true.
            if (UIControlFactory.HasInstance())
            {
                RegisterControl(UIControlFactory.Instance().CreateControl("GetFullVersion_GetFullVersion"));
                RegisterControl(UIControlFactory.Instance().CreateControl("GetFullVersion_NewGame"));
                RegisterMode(new UIPageMode_GetFullVersion_Inactive(), LogicModeID.Inactive);
                RegisterMode(new UIPageMode_GetFullVersion_Active(), LogicModeID.Active);
                SetLogicMode(LogicModeID.Inactive);
            }

            return true;
        }

        public override void Main()
        {
        }
    }
