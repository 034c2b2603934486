/*
 * Base for the menu bar modes: the bar hides while girl info, a text to accept, the full-version
 * prompt or a plea is up, or during level-up or an achievement award.
 */
using System;

[Serializable]
    public class UIPageMode_MenuBar : UIPageMode
    {
        public virtual bool ShouldBeInactive()
        {
            var result = UITasks.ShowGirlInfo || UITasks.TextToAccept != null;
            if (!result) result = UITasks.GetFullVersion;
            if (!result) result = UITasks.Plead;
            if (!result) result = GameLogicController.CurrentModeIdS() == GameModes.LevelUp;
            if (!result) result = GameLogicController.CurrentModeIdS() == GameModes.AwardAchievement;
            return result;
        }
    }
