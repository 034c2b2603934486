/*
 * Applies the outcome of the selected activity. Begin changes money, computes and applies the
 * score change, then either switches to Breakup or queues a reaction animation with speech or a
 * talk bubble. Update waits until the speech and reaction are over, then goes to LevelUp,
 * AwardAchievement or GirlStatement in that priority. End clears the talk bubble.
 */
using System;
using UnityEngine;


[Serializable]
public class GameMode_ActivityFeedback : GameLogicMode {
	public GameMode_ActivityFeedback() {}
	
	/// <summary>
	/// Adds the signed MoneyChange, logs a message and records stats. For example, -30 logs "You
	/// spent $30" and adds 30 to money spent, while 0 leaves money as it was and logs nothing.
	/// </summary>
	private void DoMoneyChange(ActivityDef activity) {
		int moneyUpdate = PlayerAttributes.GetMoney() + activity.MoneyChange;
		if (activity.MoneyChange > 0)
			MessageLog.AddMessage("You earned $" + activity.MoneyChange);
			
		if (activity.MoneyChange < 0)
			MessageLog.AddMessage("You spent $" + (0 - activity.MoneyChange));
		
		PlayerAttributes.SetMoney(moneyUpdate);
		
		if (activity.MoneyChange > 0)
			Stats.AddMoneyEarned(activity.MoneyChange);
		else if (activity.MoneyChange < 0)			
			Stats.AddMoneySpent(0 - activity.MoneyChange);
	}
	
	public override void Begin(int previousMode) {
		base.Begin(previousMode);
		
		ActivityDef activity = ActivitySheet.Instance().GetActivityByIndex(MotorTasks.GetSelectedActivityIndex());
		if (activity!= null) {
			DoMoneyChange(activity);
			
			int scoreChange = activity.ComputeScoreChange(GirlAttributes.GetDialogueTypeIndex());
			GirlAttributes.ProcessScoreChange(scoreChange);

			// If breakup
			if (GameTasks.DoBreakup) {
				SetLogicMode(GameModes.Breakup);
				return;
			}

			// Stats
			if ((activity.StatsId != null) && (activity.StatsId.Length > 0))
				Stats.Increment(activity.StatsId);
			

			// React
			MotorTasks.LastStatsId = activity.StatsId;
			
			MotorTasks.ScoreChange = scoreChange;
			MotorTasks.DoReact     = true;
		
			String reactionText = null;
		
			// A score change of zero counts as positive. Speech is used when the activity's
			// DoSpeech flag is set, otherwise only the bubble. LastGirlStatement is nulled because
			// this text is not a dialogue entry.
			if (scoreChange >= 0) {
				MotorTasks.ReactAnimation = activity.AnimPositive;
				reactionText = StringProcessor.ProcessString(activity.PositiveText);
				
				if (activity.AnimPositive_DoSpeech) {
					MotorTasks.Speak = reactionText;
					MotorTasks.LastGirlStatement = null;
				} else {
					UITasks.TalkBubble = reactionText;
				}
			}
				
			if (scoreChange < 0) {
				MotorTasks.ReactAnimation = activity.AnimNegative;
				reactionText = StringProcessor.ProcessString(activity.NegativeText);
				
				if (activity.AnimNegative_DoSpeech) {
					MotorTasks.Speak = reactionText;
					MotorTasks.LastGirlStatement = null;
				} else {
					UITasks.TalkBubble = reactionText;
				}
			}
			
			activity.RestartCounter();
		}
		
		// -1 marks that no activity is selected.
		MotorTasks.SetSelectedActivityIndex(-1);
	}
	
	public override void Update() {
		base.Update();
		// Both conditions must hold: speech has ended and DoReact has been cleared.
		if ((MotorTasks.Speak == null) || (MotorTasks.Speak.Length == 0))
		if (!MotorTasks.DoReact) {
			if (GameTasks.DoLevelUp)
				SetLogicMode(GameModes.LevelUp);
			else if (Achievements.HasAwardedAchievements())
				SetLogicMode(GameModes.AwardAchievement);
			else			
				SetLogicMode(GameModes.GirlStatement);
		}
	}
	
	public override void End(int NextMode) {
		UITasks.TalkBubble = String.Empty;
		base.End(NextMode);
	}
	
	public virtual void Main() {}
	
}
