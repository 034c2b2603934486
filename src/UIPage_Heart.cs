/*
 * Builds the heart HUD page with the empty heart, the red and blue fills and the level and money
 * labels, then registers its two modes and starts Inactive.
 */
using System;

[Serializable]
    public class UIPage_Heart : UIPage
    {
        public override bool Initialise()
        {
            // Without a UIControlFactory instance nothing is registered, but Initialise still
            // returns true.
            if (UIControlFactory.HasInstance())
            {
                RegisterControl(UIControlFactory.Instance().CreateControl("Heart_Empty"));
                RegisterControl(UIControlFactory.Instance().CreateControl("Heart_FullRed"));
                RegisterControl(UIControlFactory.Instance().CreateControl("Heart_FullBlue"));
                RegisterControl(UIControlFactory.Instance().CreateControl("Heart_LevelText"));
                RegisterControl(UIControlFactory.Instance().CreateControl("Heart_MoneyText"));
                RegisterMode(new UIPageMode_Heart_Inactive(), LogicModeID.Inactive);
                RegisterMode(new UIPageMode_Heart_Active(), LogicModeID.Active);
                SetLogicMode(LogicModeID.Inactive);
            }

            return true;
        }

        public override void Main()
        {
        }
    }
