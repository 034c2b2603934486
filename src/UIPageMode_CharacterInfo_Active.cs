using System;
using Boo.Lang.Runtime;

[Serializable]
    public class UIPageMode_CharacterInfo_Active : UIPageMode
    {
        public virtual void UpdateControls()
        {
            // Picks the high-res control when the HUD uses high-res assets, so the name lands on
            // whichever name control that layout shows.
            UIControl_Text uIControl_Text = (UIControl_Text) base.GetUIPage().GetControlByName(!Build.UseHighResHUD() ? "GirlSelect_GirlName" : "GirlSelect_GirlName_ipad");
            uIControl_Text.SetText(GirlAttributes.GetString("Name"));
            uIControl_Text = (UIControl_Text) base.GetUIPage().GetControlByName("GirlSelect_LikesDislikes");
            // The suffix is passed to the likes/dislikes builder, which decides where it goes in
            // the final text.
            var text =
                GirlAttributes.GetLikesDislikesString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(", dating you for ", GirlAttributes.GetInt("TotalTurns")), " days"));
            uIControl_Text.SetText(text);
            uIControl_Text = (UIControl_Text) base.GetUIPage().GetControlByName("GirlSelect_Attributes_Left");
            uIControl_Text.SetText(GirlAttributes.GirlInfoLeftString());
            uIControl_Text = (UIControl_Text) base.GetUIPage().GetControlByName("GirlSelect_Attributes_Right");
            uIControl_Text.SetText(GirlAttributes.GirlInfoRightString());
        }

        public override void Begin(int PreviousMode)
        {
            base.GetUIPage().SetControlsVisible(true);
            UpdateControls();
        }

        public override void Update()
        {
            // Any of these three conditions closes the panel: button 0 clicked, the full-version
            // offer showing, or a level-up starting.
            if (base.GetUIPage().GetClickedButtonIndex() == 0)
                UITasks.ShowGirlInfo = false;
            if (UITasks.GetFullVersion)
                UITasks.ShowGirlInfo = false;
            if (GameLogicController.CurrentModeIdS() == GameModes.LevelUp)
                UITasks.ShowGirlInfo = false;
            // The flag is checked last so a close set by any rule above takes effect in the same
            // frame.
            if (!UITasks.ShowGirlInfo)
                ((LogicMode) this).SetLogicMode(LogicModeID.Inactive);
        }
    }
