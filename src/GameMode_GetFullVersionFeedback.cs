/*
 * Shows the buy prompt for up to 15 seconds and pumps the purchase manager every frame. When time
 * runs out it returns to GetFullVersion to ask again, and achievements awarded meanwhile take
 * priority. Once the build no longer reports itself as free, it hides the prompt, celebrates and
 * then goes on to GirlStatement.
 */
using System;
using UnityEngine;


[Serializable]
public class GameMode_GetFullVersionFeedback : GameLogicMode {
	private float m_Timer;
	private bool m_UnlockedIt;
	
	public GameMode_GetFullVersionFeedback() {}
	
	public override void Begin(int PreviousMode) {
		UITasks.GetFullVersion = true;
		UITasks.DoGetFullVersion = -1;
		m_UnlockedIt = false;
		m_Timer = 15.0f;
	}
	
	public override void Update() {
		InAppPurchaseManager.Update();
			
		// A choice has been made when DoGetFullVersion is 0 or above. That leads back to
		// GirlStatement when the last statement carries emote feedbacks.
		if ((UITasks.DoGetFullVersion >= 0)
			&& (MotorTasks.LastGirlStatement != null && MotorTasks.LastGirlStatement.EmoteFeedbacks != null)) {
			SetLogicMode(GameModes.GirlStatement);
		}
		m_Timer-= UnityEngine.Time.deltaTime;
		if (!(m_Timer > 0)) {
			SetLogicMode(GameModes.GetFullVersion);
        } else {
			Achievements.Update();
			if (Achievements.HasAwardedAchievements())
			{
				SetLogicMode(GameModes.AwardAchievement);
				return;
			}
		}

		// m_UnlockedIt makes the unlock handling run once per visit to this mode.
		if (!Build.IsFreeVersion() && !m_UnlockedIt) {
			m_UnlockedIt = true;
			UITasks.GetFullVersion = false;
			UITasks.TalkBubble = null;
			MotorTasks.Celebrate = true;
		}
		
		// Waits for the celebration flag to clear before moving on.
		if (m_UnlockedIt && !MotorTasks.Celebrate)
			SetLogicMode(GameModes.GirlStatement);
	}
	
	public override void End(int NextMode) {
		UITasks.DoGetFullVersion = -1;
		UITasks.GetFullVersion = false;
		UITasks.TalkBubble = null;
	}
	
	public virtual void Main() {}
}
