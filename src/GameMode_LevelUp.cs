/*
 * Clears the level-up request and starts the celebration on entry, then waits for both the UI and
 * the celebration to finish before leaving.
 */
using System;
using UnityEngine;

[Serializable]
public class GameMode_LevelUp : GameLogicMode
{
	public GameMode_LevelUp() //Constructor
	{
	}
	
	public override void Begin(int previousMode)
	{
		GameTasks.DoLevelUp = false;
		MotorTasks.Celebrate = true;
	}
	
	public override void Update()
	{
		if (UITasks.LevelUpEnded && !MotorTasks.Celebrate)
		{
			UITasks.LevelUpEnded = false;
			// Updated first so HasAwardedAchievements sees current results when choosing the next
			// mode.
			Achievements.Update();
			if (Achievements.HasAwardedAchievements())
			{
				SetLogicMode(GameModes.AwardAchievement);
			}
			else
			{
				SetLogicMode(GameModes.GirlStatement);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
