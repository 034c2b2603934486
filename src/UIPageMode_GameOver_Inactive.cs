/*
 * Keeps the game-over page hidden until the game has stayed in Breakup mode for more than five
 * seconds of frame time, then switches it to Active.
 */
using System;
using UnityEngine;

[Serializable]
    public class UIPageMode_GameOver_Inactive : UIPageMode
    {
        public float m_Timer;

        public override void Begin(int PreviousMode)
        {
            m_Timer = 0f;
            GetUIPage().SetControlsVisible(false);
        }

        public override void Update()
        {
            if (GameLogicController.CurrentModeIdS() == GameModes.Breakup)
            {
                // The timer is reset only in Begin, so time already counted is kept if the mode
                // briefly leaves Breakup.
                m_Timer += Time.deltaTime;
                if (m_Timer > 5)
                    SetLogicMode(LogicModeID.Active);
            }
        }
    }
