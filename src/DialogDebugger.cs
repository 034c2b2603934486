/*
 * Runs a scene for browsing and playing dialogue entries on a character. Start creates the
 * character, motor system, free camera and five buttons. Each Update steps a line index by 1 or
 * 10, wraps it into the sheet's range, and, while nothing is being spoken, lets Play send the
 * entry's statement to MotorTasks.Speak. OnGUI shows the processed text of the current entry. The
 * static character and s_IsActive expose the scene to other code, and OnDisable clears both.
 */
using System;
using UnityEngine;

[Serializable]
public class DialogDebugger : MonoBehaviour {
	private GirlMotorSystem m_GirlMotorSystem;
	private static Character s_Character;
	private int m_CurrentLine;
	public static bool s_IsActive;
	
	/// <summary>
	/// Resets shared task state and initialises the controller singleton at construction, before
	/// Start runs.
	/// </summary>
	public DialogDebugger() {
		UITasks.Reset();
		GameTasks.Reset();
		
		DialogDebuggerController logic = DialogDebuggerController.Instance();
		logic.Initialise();
	}
	
	public static Character GetCharacter() {
		return s_Character;
	}
	
	public virtual void Start() {
		m_GirlMotorSystem = new GirlMotorSystem();
		s_Character = new Character(new CharacterAttributes(), MotorTasks.UseLingerie);
		m_GirlMotorSystem.SetCharacter(s_Character);
		
		// Clear the music since we don't use any sort of transition system here
		LoaderController.RemoveMusicNow();
		
		PositionCamera.DoPosition();
		
		UISystem.Initialise();
		
		FreeCamera.Initialise(Camera.main);
		VOPlayer.Initialise();
		FreeCamera.SetTargetGameObject(s_Character.GetGameObject());
		UISystem.AddControl(UIControlFactory.Instance().CreateControl("DialogDebugger_Play"));
		UISystem.AddControl(UIControlFactory.Instance().CreateControl("DialogDebugger_Plus1"));
		UISystem.AddControl(UIControlFactory.Instance().CreateControl("DialogDebugger_Plus10"));
		UISystem.AddControl(UIControlFactory.Instance().CreateControl("DialogDebugger_Less1"));
		UISystem.AddControl(UIControlFactory.Instance().CreateControl("DialogDebugger_Less10"));
		s_IsActive = true;
	}
	
	public virtual void OnDisable() {
		UISystem.Shutdown();
		s_Character.Shutdown();
		s_Character = null;
		s_IsActive = false;
	}
	
	/// <summary>
	/// Finds a control by the "DialogDebugger_" prefix plus the given name, and returns false when
	/// no such control exists.
	/// </summary>
	public virtual bool BtnClicked(string Name) {
		UIControl_Button button = (UIControl_Button)UISystem.GetControlByName("DialogDebugger_" + Name);
		return ((button != null) && (button.Clicked()));
	}

	public virtual void Update() {
		s_Character.Update();
		DialogDebuggerController.Instance().Update();
		m_GirlMotorSystem.Update();	
		FreeCamera.Update();
		
		if (BtnClicked("Plus1"))
			m_CurrentLine+=    1;
			
		if (BtnClicked("Plus10"))
			m_CurrentLine+= 10;
		
		if (BtnClicked("Less1"))
			m_CurrentLine-=    1;
			
		if (BtnClicked("Less10"))
			m_CurrentLine-= 10;	
		
		// Wraps the index around the entry count, e.g. with 100 entries, 105 becomes 5 and -3
		// becomes 97.
		if (m_CurrentLine >= DialogueSheet.Instance().CountEntries())
			m_CurrentLine-= DialogueSheet.Instance().CountEntries();
		
		if (m_CurrentLine < 0)
			m_CurrentLine = DialogueSheet.Instance().CountEntries() + m_CurrentLine;
		
		UIControl_TextButton play = (UIControl_TextButton)UISystem.GetControlByName("DialogDebugger_Play");
		
		if (play != null)
			play.SetText("Play " + m_CurrentLine);
		
		// Play is enabled only while Speak is empty. Setting Speak starts the line and disables
		// the button until the speech clears it again.
		if ((MotorTasks.Speak == null) || (MotorTasks.Speak.Length == 0)) {
			play.SetEnabled(true);
			if (play.Clicked()) {
				DialogueEntry entry = DialogueSheet.Instance().GetEntryByIndex(m_CurrentLine);
				if (entry != null) {
					MotorTasks.Speak = entry.Statement;
					MotorTasks.LastGirlStatement = entry;
				}
			}
		} else
			play.SetEnabled(false);
		
		
		UISystem.Update();
	}
	
	public virtual void LateUpdate() {
		HeadTracking.DoUpdate();	
	}
	
	public virtual void OnGUI() {
		FPSCount.DoGUI();
		OnScreenDebug.DoGUI();
		
		String msg = null;
		// msg stays null when the index has no entry, and the processed result is still drawn.
		DialogueEntry entry =DialogueSheet.Instance().GetEntryByIndex(m_CurrentLine);
		if (entry != null)
			msg = entry.Statement;
			
		GUI.Label(new RelRect(0,0, 320, 480).GetRect(), StringProcessor.ProcessString(msg));
	}
	
	public virtual void Main() {}
}
