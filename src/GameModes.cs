/*
 * Integer ids 0 to 11 for the game's logic modes. GameLogicController registers one mode object
 * per id, and modes switch by passing these ids to SetLogicMode.
 */
using System;


[Serializable]
public class GameModes {
	     
    static public int Editor            = 0;
 	static public int GirlStatement     = 1;
	static public int PlayerEmote       = 2;
	static public int EmoteFeedback     = 3;
	static public int ActivitySelect    = 4;
	static public int ActivityFeedback  = 5;
	static public int LevelUp           = 6;
	static public int GetFullVersion    = 7;
	static public int GetFullFeedback   = 8;
	static public int AwardAchievement  = 9;
	static public int Breakup    		= 10;
	static public int Plead		        = 11;
}
