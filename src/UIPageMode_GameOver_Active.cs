/*
 * Shows the game-over page and, on entry, records the loss in Stats, plays the game-over sound and
 * pauses music; Update is empty.
 */
using System;

[Serializable]
    public class UIPageMode_GameOver_Active : UIPageMode
    {
        public override void Begin(int PreviousMode)
        {
            GetUIPage().SetControlsVisible(true);
            // The dumped count is skipped when the last stat id is "BreakupAttempts", and the id
            // is cleared either way.
            if (MotorTasks.LastStatsId != "BreakupAttempts") Stats.AddTimeGotDumped();
            MotorTasks.LastStatsId = null;

            SoundFX.PlayAudioClip("audio_game_over");
            MusicJukebox.SetPaused(true);
            Stats.UpdateMaxLostLevel(GirlAttributes.GetLevel());
        }

        public override void Update()
        {
        }
    }
