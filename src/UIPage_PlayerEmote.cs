/*
 * Builds the emote page with five emote buttons and two modes, starting Inactive; while active,
 * the clicked index is passed to UITasks.SelectedEmote.
 */
using System;

[Serializable]
    public class UIPage_PlayerEmote : UIPage
    {
        public override bool Initialise()
        {
            // Without a UIControlFactory instance nothing is registered, but Initialise still
            // returns true.
            if (UIControlFactory.HasInstance())
            {
                RegisterControl(UIControlFactory.Instance().CreateControl("EmoteDisagree"));
                RegisterControl(UIControlFactory.Instance().CreateControl("EmoteDisgusted"));
                RegisterControl(UIControlFactory.Instance().CreateControl("EmoteSad"));
                RegisterControl(UIControlFactory.Instance().CreateControl("EmoteConfused"));
                RegisterControl(UIControlFactory.Instance().CreateControl("EmoteAgree"));
                RegisterMode(new UIPageMode_PlayerEmote_Inactive(), LogicModeID.Inactive);
                RegisterMode(new UIPageMode_PlayerEmote_Active(), LogicModeID.Active);
                SetLogicMode(LogicModeID.Inactive);
            }

            return true;
        }

        public override void Main()
        {
        }
    }
