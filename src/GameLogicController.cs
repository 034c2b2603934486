/*
 * The game's logic state machine is held as a singleton. Initialise clears any pending speech,
 * registers one mode object per GameModes id and starts in Editor mode, after which modes hand
 * control on through SetLogicMode. OnGUI forwards to whichever mode is current.
 */
using System;
using UnityEngine;


[Serializable]
public class GameLogicController : LogicController {

	public static GameLogicController s_Instance = null;
	
	/// <summary>
	/// The constructor is private, so the single instance comes only from Instance().
	/// </summary>
	private GameLogicController() {
		
	}
	
	public override bool Initialise() {
		base.Initialise();
		
		// Clear any speak
		MotorTasks.Speak = null;
		
		RegisterMode(new GameMode_Editor(),				GameModes.Editor);
		RegisterMode(new GameMode_GirlStatement(),		GameModes.GirlStatement);
		RegisterMode(new GameMode_PlayerEmote(),		GameModes.PlayerEmote);		
		RegisterMode(new GameMode_EmoteFeedback(),		GameModes.EmoteFeedback);
		RegisterMode(new GameMode_ActivitySelect(),		GameModes.ActivitySelect);
		RegisterMode(new GameMode_ActivityFeedback(),	GameModes.ActivityFeedback);
		RegisterMode(new GameMode_LevelUp(),			GameModes.LevelUp);
		RegisterMode(new GameMode_Breakup(),			GameModes.Breakup);
		RegisterMode(new GameMode_AwardAchievement(),	GameModes.AwardAchievement);
		RegisterMode(new GameMode_GetFullVersion(),		GameModes.GetFullVersion);
		RegisterMode(new GameMode_GetFullVersionFeedback(), GameModes.GetFullFeedback);		
		RegisterMode(new GameMode_Plead(), GameModes.Plead);
		
        // Editor mode moves straight on to ActivityFeedback in its first Update.
        SetLogicMode(GameModes.Editor);
        
		return false;
	}
	
	public virtual void OnGUI() {
		// The cast relies on every registered mode deriving from GameLogicMode, which holds for
		// all twelve registered above.
		GameLogicMode m = (GameLogicMode)GetCurrentMode();
		m.OnGUI();
	}
	
	public static GameLogicController Instance() {
    	if (GameLogicController.s_Instance == null)
        	GameLogicController.s_Instance = new GameLogicController();
    	return GameLogicController.s_Instance;
	} 
	
	public static int CurrentModeIdS() {
		return Instance().CurrentModeId();	
	}
}
