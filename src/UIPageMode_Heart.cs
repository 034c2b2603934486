/*
 * Base for the heart HUD modes: the heart is hidden while girl info is shown, a text awaits
 * acceptance, or an achievement is being awarded.
 */
using System;

[Serializable]
    public class UIPageMode_Heart : UIPageMode
    {
        public virtual bool ShouldBeInactive()
        {
            var result = UITasks.ShowGirlInfo || UITasks.TextToAccept != null;
            if (!result)
                result = GameLogicController.CurrentModeIdS() == GameModes.AwardAchievement;
            return result;
        }
    }
