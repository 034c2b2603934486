/*
 * Hides the level-up page and switches it to Active on the first frame the game logic reports
 * LevelUp mode.
 */
using System;

[Serializable]
    public class UIPageMode_LevelUp_Inactive : UIPageMode
    {
        public override void Begin(int PreviousMode)
        {
            GetUIPage().SetControlsVisible(false);
        }

        public override void Update()
        {
            if (GameLogicController.CurrentModeIdS() == GameModes.LevelUp)
                SetLogicMode(LogicModeID.Active);
        }
    }
