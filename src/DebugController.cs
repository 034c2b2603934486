/*
 * Builds a debug menu of text buttons stacked down the screen, then polls them every frame. Toggle
 * buttons flip a config or build flag and refresh their labels, and navigation buttons load
 * another scene. Awake must create every button before it calls UpdateControlTexts, because that
 * method writes to the toggle and level buttons' labels. The UI system is initialised in Awake and
 * shut down in OnDisable.
 */
using System;
using UnityEngine;

[Serializable]
public class DebugController : MonoBehaviour {
	private UIControl_TextButton m_MainMenu;
	private UIControl_TextButton m_HudTest;
	private UIControl_TextButton m_GirlViewer;
	private UIControl_TextButton m_Reset;
	private UIControl_TextButton m_HDUI;
	private UIControl_TextButton m_FullVersionUnlocked;
	private UIControl_TextButton m_LevelUp;
	private UIControl_TextButton m_LevelDown;
	private UIControl_TextButton m_Environments;
	private UIControl_TextButton m_FPSCounter;
	private UIControl_TextButton m_DialogDebugger;
	private UIControl_TextButton m_DisableSounds;
	
	/// <summary>
	/// Y offset for the next button. Each CreateButton call advances it by 40, so the twelve
	/// buttons made in Awake sit at 0, 40 and so on up to 440.
	/// </summary>
	private int m_CurrYPos;
	/// <summary>
	/// Makes a "Debug_Options" control, places it at the current Y offset and registers it with the
	/// UI system. The cast expects the factory to return a text button for that name.
	/// </summary>
	public virtual UIControl_Button CreateButton(string text) {
		UIControl_TextButton b = (UIControl_TextButton)(UIControlFactory.Instance().CreateControl("Debug_Options"));
		b.SetPos(new Vector2(0, m_CurrYPos));
		m_CurrYPos+= 40;
		b.SetText(text);
		UISystem.AddControl(b);
		return b;
	}
	public virtual void Awake() {
		UISystem.Initialise();
		m_MainMenu = (UIControl_TextButton)CreateButton("Main menu");
		m_HudTest = (UIControl_TextButton)CreateButton("Hud test");
		m_GirlViewer = (UIControl_TextButton)CreateButton("Character Editor");
		m_Reset = (UIControl_TextButton)CreateButton("Reset");
		m_DialogDebugger = (UIControl_TextButton)CreateButton("Dialog Debugger");
		// State-dependent buttons start with empty labels, and UpdateControlTexts fills them from
		// the current state at the end of Awake.
		m_DisableSounds = (UIControl_TextButton)CreateButton("");			
		m_HDUI = (UIControl_TextButton)CreateButton("");	
		m_FullVersionUnlocked = (UIControl_TextButton)CreateButton("");
		m_LevelUp = (UIControl_TextButton)CreateButton("");
		m_LevelDown = (UIControl_TextButton)CreateButton("");
		m_Environments = (UIControl_TextButton)CreateButton("");
		m_FPSCounter = (UIControl_TextButton)CreateButton("");
		
		UpdateControlTexts();

	}
	
	/// <summary>
	/// Labels show live state, so this is called again after every change it reflects.
	/// </summary>
	public virtual void UpdateControlTexts() {
		m_HDUI.SetText("HD Hud (" + (Config.GetInt("force_hd_ui") == 1 ? "on" : "off") + ")");
		m_FullVersionUnlocked.SetText(InAppPurchaseManager.IsFullGameUnlocked() ? "Lock full game" : "Unlock full game");
		m_LevelUp.SetText("Level up (" + GirlAttributes.GetLevel() + ")");
		m_LevelDown.SetText("Level down (" + GirlAttributes.GetLevel() + ")");
		m_Environments.SetText("Environments " + (Build.GetEnvironmentsEnabled() ? "ON" : "OFF"));
		m_FPSCounter.SetText("FPS Counter " + (Build.GetFPSCounterEnabled() ? "ON" : "OFF"));
		m_DisableSounds.SetText("Sound " + (Build.GetSoundEnabled() ? "ON" : "OFF"));
	}
	
	public virtual void Update() {
		// The toggle checks are separate ifs, so more than one can act in the same frame.
		if (m_HDUI.Clicked()) {
			if (Config.GetInt("force_hd_ui") == 1)
				Config.SetInt("force_hd_ui", 0);
			else
				Config.SetInt("force_hd_ui", 1);
			
			UpdateControlTexts();
		}
		
		if (m_Environments.Clicked()) {
			Build.SetEnvironmentsEnabled(!Build.GetEnvironmentsEnabled());
			UpdateControlTexts();			
		}
		
		if (m_FPSCounter.Clicked()) {
			Build.SetFPSCounterEnabled(!Build.GetFPSCounterEnabled());
			UpdateControlTexts();
		}
		
		if (m_DisableSounds.Clicked()) {
			Build.SetSoundEnabled(!Build.GetSoundEnabled());
			UpdateControlTexts();
		}
		
		if (m_FullVersionUnlocked.Clicked()) {
			if (InAppPurchaseManager.IsFullGameUnlocked())
				InAppPurchaseManager.LockFullGame();
			else
				InAppPurchaseManager.BuyUnlockFullGame();
			UpdateControlTexts();
		}
		
		// Scene loads form an else-if chain. When one fires, the level buttons and UISystem.Update
		// are skipped for that frame.
		if (m_MainMenu.Clicked()) {
			Loader.DoLoad(Loader.SCENE_MAINMENU);
		} else if (m_HudTest.Clicked()) {
			Loader.DoLoad(Loader.SCENE_UISYSTEMTEST);
		} else if (m_GirlViewer.Clicked()) {
			// Sets the character editor to come back to the debug scene when it is done.
			CharacterEditor.s_NextLevel = Loader.SCENE_DEBUG;
			Loader.DoLoad(Loader.SCENE_CHARACTEREDITOR);
		} else if (m_Reset.Clicked()) {
			// Wipes every stored PlayerPrefs key, then restarts from the boot scene.
			PlayerPrefs.DeleteAll();
			Loader.DoLoad(Loader.SCENE_BOOT);
		} else if (m_DialogDebugger.Clicked()) {
			Loader.DoLoad(Loader.SCENE_DIALOGDEBUGGER);	
		} else {
			if (m_LevelUp.Clicked()) {
				// Each click shifts Score by 100 and then recomputes the level. For example, a
				// Score of 250 becomes 350.
				GirlAttributes.SetInt("Score", GirlAttributes.GetInt("Score") + 100);
				GirlAttributes.UpdateLevel();
				UpdateControlTexts();
			}
			if (m_LevelDown.Clicked()) {
				GirlAttributes.SetInt("Score", GirlAttributes.GetInt("Score")- 100);
				GirlAttributes.UpdateLevel();
				UpdateControlTexts();
			}
			
			// The UI system is advanced only in frames where no scene load was started.
			UISystem.Update();
		}
	}
	
	public virtual void OnDisable() {
		UISystem.Shutdown();
	}	
	
	public virtual void Main() {}
	
}
