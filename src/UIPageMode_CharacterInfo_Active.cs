/*
 * Fills the character info page's text controls from the girl's attributes when the page opens.
 * Each frame it closes the page by clearing UITasks.ShowGirlInfo and going Inactive when the
 * continue button is clicked, the full-version prompt is pending, or the game enters LevelUp.
 */
using System;

[Serializable]
    public class UIPageMode_CharacterInfo_Active : UIPageMode
    {
        /// <summary>
        /// Text is set only from Begin, not per frame, so attribute changes while the page is open
        /// are not shown.
        /// </summary>
        public virtual void UpdateControls()
        {
            UIControl_Text textControl = (UIControl_Text) GetUIPage().GetControlByName(!Build.UseHighResHUD() ? "GirlSelect_GirlName" : "GirlSelect_GirlName_ipad");
            textControl.SetText(GirlAttributes.GetString("Name"));
            textControl = (UIControl_Text) GetUIPage().GetControlByName("GirlSelect_LikesDislikes");
            // For example, a TotalTurns of 12 passes ", dating you for 12 days" as the suffix.
            var likesDislikes =
                GirlAttributes.GetLikesDislikesString(", dating you for " + GirlAttributes.GetInt("TotalTurns") + " days");
            textControl.SetText(likesDislikes);
            textControl = (UIControl_Text) GetUIPage().GetControlByName("GirlSelect_Attributes_Left");
            textControl.SetText(GirlAttributes.GirlInfoLeftString());
            textControl = (UIControl_Text) GetUIPage().GetControlByName("GirlSelect_Attributes_Right");
            textControl.SetText(GirlAttributes.GirlInfoRightString());
        }

        public override void Begin(int PreviousMode)
        {
            GetUIPage().SetControlsVisible(true);
            UpdateControls();
        }

        public override void Update()
        {
            if (GetUIPage().GetClickedButtonIndex() == 0)
                UITasks.ShowGirlInfo = false;
            if (UITasks.GetFullVersion)
                UITasks.ShowGirlInfo = false;
            if (GameLogicController.CurrentModeIdS() == GameModes.LevelUp)
                UITasks.ShowGirlInfo = false;
            if (!UITasks.ShowGirlInfo)
                SetLogicMode(LogicModeID.Inactive);
        }
    }
