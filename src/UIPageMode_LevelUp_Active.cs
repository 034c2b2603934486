/*
 * Runs the level-up screen while the game is in LevelUp mode. Begin picks a layout, sound and mode
 * from the level, starts the hearts particles and pauses music; End stops the sounds and particles
 * and restores the music's paused state saved in Begin. Update waits until MotorTasks.Celebrate is
 * false, then reveals the buttons for the chosen layout and reports the player's choice through
 * UITasks.LevelUpEnded.
 */
using System;
using UnityEngine;

[Serializable]
    public class UIPageMode_LevelUp_Active : UIPageMode
    {
        /// <summary>
        /// 0 means a single continue button at index 1; 1 means the level-20 choice between the
        /// buttons at indexes 3 and 4.
        /// </summary>
        public int m_Mode;
        /// <summary>
        /// Saved in Begin so End puts the jukebox back as it was instead of always unpausing it.
        /// </summary>
        public bool m_WasJukeboxPaused;
        public float m_Timer;

        public override void Begin(int PreviousMode)
        {
            ActivitySheet.Instance().ListAvailableForLevel(GirlAttributes.GetLevel());
            // Below level 20, control 0 is shown and button 1 is enabled but hidden until the
            // celebration ends; at 20 the same holds for control 2 and buttons 3 and 4; above 20
            // control 5 is shown, and mode 0 still uses button 1.
            if (GirlAttributes.GetLevel() < 20)
            {
                GetUIPage().GetControl(0).SetEnabled(true);
                GetUIPage().GetControl(0).SetVisible(true);
                GetUIPage().GetControl(1).SetEnabled(true);
                GetUIPage().GetControl(1).SetVisible(false);
                m_Mode = 0;
                SoundFX.PlayAudioClip("audio__fx_level_up");
            }
            else if (GirlAttributes.GetLevel() == 20)
            {
                GetUIPage().GetControl(2).SetEnabled(true);
                GetUIPage().GetControl(2).SetVisible(true);
                GetUIPage().GetControl(3).SetEnabled(true);
                GetUIPage().GetControl(3).SetVisible(false);
                GetUIPage().GetControl(4).SetEnabled(true);
                GetUIPage().GetControl(4).SetVisible(false);
                m_Mode = 1;
                SoundFX.PlayAudioClip("audio__budspeaker_level20");
                SoundFX.PlayAudioClip("audio__fx_love_reached", true);
            }
            else
            {
                SoundFX.PlayAudioClip("audio__fx_level_up");
                GetUIPage().GetControl(5).SetEnabled(true);
                GetUIPage().GetControl(5).SetVisible(true);
                m_Mode = 0;
            }

            EnableHeartsParticles(true);
            m_WasJukeboxPaused = MusicJukebox.IsPaused();
            MusicJukebox.SetPaused(true);
            m_Timer = 0f;
        }

        public override void End(int NextMode)
        {
            EnableHeartsParticles(false);
            SoundFX.StopAudioClip("audio__fx_love_reached");
            SoundFX.StopAudioClip("audio__budspeaker_level20");
            MusicJukebox.SetPaused(m_WasJukeboxPaused);
        }

        public virtual void EnableHeartsParticles(bool b)
        {
            GameObject gameObject = null;
            if (b)
            {
                gameObject = GameObject.Find("HeartsParticle");
                if (gameObject != null) gameObject.SetActiveRecursively(true);
            }
            else
            {
                gameObject = GameObject.Find("HeartsParticleSystem");
                if (gameObject != null) gameObject.active = false;
            }
        }

        public override void Update()
        {
            m_Timer += Time.deltaTime;
            // Leaving LevelUp mode sends the page Inactive whether or not a button was pressed.
            if (GameLogicController.CurrentModeIdS() != GameModes.LevelUp)
                SetLogicMode(LogicModeID.Inactive);
            else if (!MotorTasks.Celebrate)
            {
                // The buttons are enabled and shown again on every frame after the celebration,
                // not just once.
                UIControl_TextButton button;
                if (m_Mode == 0)
                {
                    button = (UIControl_TextButton) GetUIPage().GetControl(1);
                    button.SetEnabled(true);
                    button.SetVisible(true);
                    if (button.Clicked())
                        UITasks.LevelUpEnded = true;
                }
                else
                {
                    button = (UIControl_TextButton) GetUIPage().GetControl(3);
                    button.SetEnabled(true);
                    button.SetVisible(true);
                    if (button.Clicked())
                        UITasks.LevelUpEnded = true;
                    else
                    {
                        button = (UIControl_TextButton) GetUIPage().GetControl(4);
                        if (Build.IsMVB())
                            button.SetText("Let him go");
                        button.SetEnabled(true);
                        button.SetVisible(true);
                        if (button.Clicked())
                        {
                            // Letting go clears the girl's name before loading the main menu; when
                            // Build.IsMVB is true the button reads "Let him go".
                            GirlAttributes.SetString("Name", string.Empty);
                            UITasks.LevelUpEnded = true;
                            Loader.DoLoad(Loader.SCENE_MAINMENU);
                        }
                    }
                }
            }
        }
    }
