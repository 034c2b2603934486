/*
 * Builds the menu bar with main-menu, info and three music controls, and registers three modes
 * (Inactive, Disabled and Active), starting Inactive.
 */
using System;

[Serializable]
    public class UIPage_MenuBar : UIPage
    {
        public override bool Initialise()
        {
            // Without a UIControlFactory instance nothing is registered, but Initialise still
            // returns true.
            if (UIControlFactory.HasInstance())
            {
                RegisterControl(UIControlFactory.Instance().CreateControl("MenuBar_MainMenuButton"));
                RegisterControl(UIControlFactory.Instance().CreateControl("MenuBar_InfoButton"));
                RegisterControl(UIControlFactory.Instance().CreateControl("MenuBar_Music"));
                RegisterControl(UIControlFactory.Instance().CreateControl("MenuBar_MusicDisabled"));
                RegisterControl(UIControlFactory.Instance().CreateControl("MenuBar_NextSong"));
                // Disabled is the extra state used while an emote is chosen: the bar stays visible
                // with its buttons turned off.
                RegisterMode(new UIPageMode_MenuBar_Inactive(), LogicModeID.Inactive);
                RegisterMode(new UIPageMode_MenuBar_Disabled(), LogicModeID.Disabled);
                RegisterMode(new UIPageMode_MenuBar_Active(), LogicModeID.Active);
                SetLogicMode(LogicModeID.Inactive);
            }

            return true;
        }

        public override void Main()
        {
        }
    }
