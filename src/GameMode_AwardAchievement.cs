/*
 * Celebrates an awarded achievement. Once the UI reports it has ended, it repeats for any further
 * awarded achievement, otherwise it goes to the buy check or to activity selection.
 */
using System;


[Serializable]
public class GameMode_AwardAchievement : GameLogicMode {
	
	public GameMode_AwardAchievement() {}
	
	public override void Begin(int previousMode) {
		GameTasks.DoAwardAchievement = false;
		MotorTasks.Celebrate = true;
	}
	
	public override void Update() {
		if (UITasks.AwardAchievementEnded) {
			UITasks.AwardAchievementEnded = false;
			
			if (Achievements.HasAwardedAchievements())
				SetLogicMode(GameModes.AwardAchievement);
			else if (Build.ShouldJumpToBuyCheck())
				SetLogicMode(GameModes.GetFullVersion);
			else
				SetLogicMode(GameModes.ActivitySelect);
			
		}
	}

	public virtual void Main() {}	
}
