/*
 * Builds the game-over page with one control and two modes and starts it Inactive. Without a
 * UIControlFactory instance nothing is registered, yet Initialise still returns true.
 */
using System;

[Serializable]
    public class UIPage_GameOver : UIPage
    {
        public override bool Initialise()
        {
            if (UIControlFactory.HasInstance())
            {
                RegisterControl(UIControlFactory.Instance().CreateControl("Game_Over"));
                RegisterMode(new UIPageMode_GameOver_Inactive(), LogicModeID.Inactive);
                RegisterMode(new UIPageMode_GameOver_Active(), LogicModeID.Active);
                SetLogicMode(LogicModeID.Inactive);
            }

            return true;
        }

        public override void Main()
        {
        }
    }
