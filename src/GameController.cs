/*
 * Runs the main game scene. The constructor resets task state and initialises the game logic
 * singleton. Start creates the character, motor system, camera, environment and audio, then the UI
 * pages. Update advances the character, touch input, game logic, motor system, pages, camera, ads,
 * UI and music in that order. OnDisable shuts these down. Game modes reach the static character
 * through GetCharacter.
 */
using System;
using UnityEngine;

[Serializable]
public class GameController : MonoBehaviour {
	private GirlMotorSystem m_GirlMotorSystem;
	private UIPageManager m_PageManager;
	private static Character s_Character;
	
	public GameController() {
		UITasks.Reset();
		GameTasks.Reset();
		// Touch mode and a touch being answered end with the scene they were in.
		MotorTasks.AllowInteraction = false;
		MotorTasks.TouchBodyPart = -1;
		
		GameLogicController logic = GameLogicController.Instance();
		logic.Initialise();
		
		m_PageManager = new UIPageManager();
	}
	
	public static Character GetCharacter() {
		return s_Character;
	}
	
	/// <summary>
	/// Restores the default dynamic girl attributes, money and task flags for a fresh game.
	/// </summary>
	public static void ResetStateForNewGame() {
	    GirlAttributes.InitDefaultDynamic();
		PlayerAttributes.ResetMoney();			
		MotorTasks.Reset();
		UITasks.Reset();
	}
	
	public virtual void Start() {
		m_GirlMotorSystem = new GirlMotorSystem();
		s_Character = new Character(new CharacterAttributes(), MotorTasks.UseLingerie);
		m_GirlMotorSystem.SetCharacter(s_Character);
		
		PositionCamera.DoPosition();
		
		UISystem.Initialise();
		
		FreeCamera.Initialise(Camera.main);
		Environment.Initialise();
		VOPlayer.Initialise();
		MusicJukebox.Initialise();
		
		m_PageManager.AddPage(new UIPage_GirlInfo());
		m_PageManager.AddPage(new UIPage_GameOver());
		m_PageManager.AddPage(new UIPage_PlayerEmote());
		m_PageManager.AddPage(new UIPage_MenuBar());
		m_PageManager.AddPage(new UIPage_Heart());
		m_PageManager.AddPage(new UIPage_Activities());
		m_PageManager.AddPage(new UIPage_TalkBubble());
		m_PageManager.AddPage(new UIPage_LevelUp());
		m_PageManager.AddPage(new UIPage_GetFullVersion());
		m_PageManager.AddPage(new UIPage_Achievement());
		m_PageManager.AddPage(new UIPage_Plead());

		// Pages are initialised only after all eleven have been added.
		m_PageManager.Initialise();
		
	}
	
	public virtual void OnDisable() {
		Environment.Shutdown();
		m_PageManager.Shutdown();
		UISystem.Shutdown();
		s_Character.Shutdown();
		MusicJukebox.Shutdown();
		s_Character = null;
	}	
	
	public virtual void Update() {
		// In the editor only, this probes the activity sheet. If the probe throws, the sheet is
		// treated as unparsed, the boot scene is loaded and the rest of the frame is skipped.
		if (Application.isEditor)
		{
			try
			{
				ActivitySheet.Instance().GetActivityByIndex(0);
			} catch (Exception){
				Debug.LogWarning("ActivitySheet not parsed. Loading Boot.");
				Loader.DoLoad(Loader.SCENE_BOOT);
				return;
			}
		}
		
		s_Character.Update();
		TouchDetector.DoUpdate();
		GameLogicController.Instance().Update();
		m_GirlMotorSystem.Update();	
		m_PageManager.Update();
		
		// The free camera is used while touch interaction is off, and the fixed camera while it is
		// allowed.
		if (!MotorTasks.AllowInteraction)
			FreeCamera.Update();
		else
			FixedCamera.Update();
			
		AdManager.Update();
		UISystem.Update();
		MusicJukebox.Update();
	}
	
	public virtual void LateUpdate() {
		HeadTracking.DoUpdate();	
	}	
	
	public virtual void OnGUI() {
		GameLogicController.Instance().OnGUI();
		HudSystem.DoGUI();
		FPSCount.DoGUI();
		OnScreenDebug.DoGUI();
	}
	
	public virtual void Main() {}
}
