/*
 * Builds the level-up page: the HUD, the continue button, the level-20 HUD with stay and let-go
 * buttons, and the level-20-plus HUD, plus two modes, starting Inactive.
 */
using System;

[Serializable]
    public class UIPage_LevelUp : UIPage
    {
        public override bool Initialise()
        {
            if (UIControlFactory.HasInstance())
            {
                // The level-up active mode addresses six controls by position, 0 to 5, rather than
                // by name, and six are registered here.
                RegisterControl(UIControlFactory.Instance().CreateControl("LvlUp_Hud"));
                RegisterControl(UIControlFactory.Instance().CreateControl("LvlUp_ContinueBtn"));
                RegisterControl(UIControlFactory.Instance().CreateControl("LvlUp_Hud_Love"));
                RegisterControl(UIControlFactory.Instance().CreateControl("LvlUp_Stay"));
                RegisterControl(UIControlFactory.Instance().CreateControl("LvlUp_LetHerGo"));
                RegisterControl(UIControlFactory.Instance().CreateControl("LvlUp20Plus_Hud"));
                RegisterMode(new UIPageMode_LevelUp_Inactive(), LogicModeID.Inactive);
                RegisterMode(new UIPageMode_LevelUp_Active(), LogicModeID.Active);
                SetLogicMode(LogicModeID.Inactive);
            }

            return true;
        }

        public override void Main()
        {
        }
    }
