/*
 * Static request flags that game modes set and clear across mode changes; Reset clears all three.
 */
using System;

[Serializable]
public class GameTasks
{
	public static bool DoLevelUp;
	public static bool DoAwardAchievement;
	public static bool DoBreakup;
	
	public GameTasks() //Constructor
	{
	}
	
	public static void Reset()
	{
		DoLevelUp = false;
		DoAwardAchievement = false;
		DoBreakup = false;
	}
	
	public virtual void Main()
	{
	}
}
