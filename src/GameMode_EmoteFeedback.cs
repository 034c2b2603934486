/*
 * Waits for the reaction to finish, then goes to LevelUp, then to awarded achievements, otherwise
 * to activity selection.
 */
using System;

[Serializable]
public class GameMode_EmoteFeedback : GameLogicMode {
	public GameMode_EmoteFeedback() {}
	
	public override void Update() {
		base.Update();
		if (!MotorTasks.DoReact) {
			if (GameTasks.DoLevelUp)
				SetLogicMode(GameModes.LevelUp);
			else if (Achievements.HasAwardedAchievements())
				SetLogicMode(GameModes.AwardAchievement);
			else
				SetLogicMode(GameModes.ActivitySelect);
		}
	}
	
	public virtual void Main() {}	
}
