/*
 * Builds the statistics screen in Start. It initialises the UI system, adds a background, a return
 * button and two text columns, and fills the columns from the Stats summaries. Update goes back to
 * the main menu on a button click or Escape, and otherwise ticks the UI system. OnDisable shuts
 * the UI system down.
 */
using System;
using UnityEngine;

[Serializable()]
public 
class StatsScreenController:UnityEngine.MonoBehaviour
{
	private	UIControl_Button m_ButtonReturn;
	private UIControl_Text m_Text_Left;
	private UIControl_Text m_Text_Right;
	
	public virtual void Start()
	{
		// Runs before any AddControl call in this method.
		UISystem.Initialise();
		UISystem.AddControl(UIControlFactory.Instance().CreateControl("Stats_Background"));
		m_ButtonReturn = (UIControl_Button)UIControlFactory.Instance().CreateControl("Stats_ButtonReturn");
		m_Text_Left = (UIControl_Text)UIControlFactory.Instance().CreateControl("Stats_Text_Left");
		m_Text_Right = (UIControl_Text)UIControlFactory.Instance().CreateControl("Stats_Text_Right");
		UISystem.AddControl(m_ButtonReturn);
		UISystem.AddControl(m_Text_Left);
		UISystem.AddControl(m_Text_Right);
		
		// Text is set once here, so the columns show the values as they stood when the screen
		// opened.
		m_Text_Left.SetText( Stats.GetSummary_Left() );
		m_Text_Right.SetText( Stats.GetSummary_Right() );
	}
	
	public virtual void Update()
	{
		// On the frame a load is requested, UISystem.Update is skipped.
		if ((m_ButtonReturn.Clicked())||(Input.GetKeyDown(KeyCode.Escape)) )
		{
			Loader.DoLoad(Loader.SCENE_MAINMENU);
		}
		else
		{
			UISystem.Update();
		}
	}
	
	public virtual void OnDisable ()
	{
		UISystem.Shutdown();
	}
}
