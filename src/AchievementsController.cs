/*
 * Unity component for the achievements scene. Start initialises UISystem, registers the board and
 * detail modes under their Achievement_Modes ids, and opens the board. Each frame it updates the
 * UI before the active mode. Disabling it shuts the UI down.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementsController : MonoBehaviour {

	private LogicController m_LogicController;
	public void Start () {
		UISystem.Initialise ();
		m_LogicController = new LogicController();
		m_LogicController.RegisterMode (new AchievementMode_Board(), Achievement_Modes.BoardMode);
		m_LogicController.RegisterMode (new AchievementMode_ShowItem(), Achievement_Modes.ShowItem);
		
		// Set the start mode
		m_LogicController.SetLogicMode (Achievement_Modes.BoardMode);
	}
	
		
	public void OnDisable () {
		UISystem.Shutdown ();
	}
		
	
	
	public void Update () {
		UISystem.Update();
		m_LogicController.Update ();
	}
	
}
