/*
 * Runs the active menu bar. Each frame it updates the music buttons, then either hands control to
 * Inactive or Disabled or acts on the main-menu and info buttons. Begin caches the three music
 * buttons by name and must run before Update, which uses them. Every 20th update it polls whether
 * outside music is playing, which is never the case on Android builds, and if so turns the game's
 * jukebox off.
 */
using System;
using UnityEngine;

[Serializable]
    public class UIPageMode_MenuBar_Active : UIPageMode_MenuBar
    {
        public UIControl_Button m_MusicDisabledButton;
        public UIControl_Button m_MusicEnabledButton;
        public UIControl_Button m_MusicNextSongButton;
        /// <summary>
        /// Refreshed in Begin and every 20 updates, so between polls the music buttons use a value
        /// up to 19 updates old.
        /// </summary>
        public bool m_IsIPodMusicPlaying;
        public int m_UpdateCount;

        public override void Begin(int PreviousMode)
        {
            m_MusicDisabledButton = (UIControl_Button) GetUIPage().GetControlByName("MenuBar_MusicDisabled");
            m_MusicEnabledButton = (UIControl_Button) GetUIPage().GetControlByName("MenuBar_Music");
            m_MusicNextSongButton = (UIControl_Button) GetUIPage().GetControlByName("MenuBar_NextSong");
            GetUIPage().SetControlsVisible(true);
            GetUIPage().SetControlsEnabled(true);
            UpdateIPodMusicActive();
        }

        public virtual void UpdateIPodMusicActive()
        {
            if (Build.IsAndroidBuild())
                m_IsIPodMusicPlaying = false;
            else
                m_IsIPodMusicPlaying = OBJCPlugin.IsMusicPlaying();
        }

        public override void Update()
        {
            // Checked arithmetic throws OverflowException if the count would pass int.MaxValue.
            m_UpdateCount = checked(m_UpdateCount + 1);
            if (m_UpdateCount % 20 == 0)
            {
                UpdateIPodMusicActive();
                if (m_IsIPodMusicPlaying)
                    MusicJukebox.SetActive(false);
            }

            UpdateMusicButton();
            // The inactive test runs before the SelectEmote test, so an open overlay hides the bar
            // even during emote selection; otherwise emote selection moves the bar to Disabled.
            if (ShouldBeInactive())
                SetLogicMode(LogicModeID.Inactive);
            else if (!UITasks.SelectEmote)
            {
                var clickedButton = GetUIPage().GetClickedButtonIndex();
                // Escape does the same as button 0 and loads the main menu.
                if (clickedButton == 0 || Input.GetKeyDown(KeyCode.Escape))
                    Loader.DoLoad(Loader.SCENE_MAINMENU);
                else if (clickedButton == 1)
                    UITasks.ShowGirlInfo = true;
            }
            else
                SetLogicMode(LogicModeID.Disabled);
        }

        public virtual void UpdateMusicButton()
        {
            // While outside music plays, the music-on icon and next-song button are shown but
            // disabled and the music-off icon is hidden, so none of the three buttons acts.
            if (!m_IsIPodMusicPlaying)
            {
                if (m_MusicNextSongButton.Clicked())
                    MusicJukebox.RequestNextSong();
                if (MusicJukebox.GetActive())
                {
                    m_MusicDisabledButton.SetVisible(false);
                    m_MusicEnabledButton.SetVisible(true);
                    m_MusicEnabledButton.SetEnabled(true);
                    if (m_MusicEnabledButton.Clicked())
                        MusicJukebox.SetActive(false);
                    m_MusicNextSongButton.SetEnabled(true);
                }
                else
                {
                    m_MusicDisabledButton.SetVisible(true);
                    m_MusicEnabledButton.SetVisible(false);
                    if (m_MusicDisabledButton.Clicked())
                        MusicJukebox.SetActive(true);
                    m_MusicNextSongButton.SetEnabled(false);
                }
            }
            else
            {
                m_MusicDisabledButton.SetVisible(false);
                m_MusicEnabledButton.SetVisible(true);
                m_MusicNextSongButton.SetVisible(true);
                m_MusicEnabledButton.SetEnabled(false);
                m_MusicNextSongButton.SetEnabled(false);
            }
        }
    }
