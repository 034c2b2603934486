/*
 * Runs the help scene. Start builds Back, Next and Return buttons and up to five numbered page
 * controls, then registers them with UISystem. Each frame, Update shows only the page at
 * m_CurrentPage, enables the arrows by position and handles clicks. Escape or Return goes back to
 * the main menu through the loader screen. A hidden two-button sequence is tracked alongside.
 * UISystem is initialised in Start and shut down in OnDisable.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class HelpController : MonoBehaviour {
	/// <summary>
	/// One-based index of the visible page, so 1 is the first page.
	/// </summary>
	public int m_CurrentPage = 1;
	
	private UIControl_Button m_ButtonNext;
	private UIControl_Button m_ButtonBack;
	private UIControl_Button m_ButtonReturn;
	
	private Array m_Pages = new Array();
	/// <summary>
	/// Number of pages to try creating; Start overwrites it with the number actually created.
	/// </summary>
	private int m_TotalPages = 5;
	private UIControl_Button m_ButtonDebugHackA;
	private UIControl_Button m_ButtonDebugHackB;
	/// <summary>
	/// Progress through the hidden sequence, from 0 upward; see UpdateDebugHack for how it moves.
	/// </summary>
	private int m_DebugCount;
	
	public virtual void DoReturn() {
		Loader.DoLoad(Loader.SCENE_MAINMENU, true);
	}
	
	public virtual void Start() {
		UISystem.Initialise();
		try {
			m_ButtonBack = (UIControl_Button)UIControlFactory.Instance().CreateControl("Help_ButtonPrevious");
			m_ButtonNext = (UIControl_Button)UIControlFactory.Instance().CreateControl("Help_ButtonNext");
			m_ButtonReturn = (UIControl_Button)UIControlFactory.Instance().CreateControl("Help_ButtonReturn");
			
			#region help pages
			int i = 1;
			while (i <= m_TotalPages) {
				// For i from 1 to 5 this gives Help_HelpScreen_01 up to Help_HelpScreen_05; a
				// count above 9 would give names like Help_HelpScreen_010.
				string controlname = "Help_HelpScreen_0" + i;
				UIControl control = (UIControl)UIControlFactory.Instance().CreateControl(controlname);
				if (control != null){
					m_Pages.Add(control);
				} else {
					Debug.LogError("Unable to create control: " + controlname);
				}
				i++;
			}
			#endregion
		} catch (Exception) {
			Loader.DoLoad(Loader.SCENE_MAINMENU);
		}
		m_TotalPages = m_Pages.length;
		UISystem.AddControl(m_ButtonBack);
		UISystem.AddControl(m_ButtonNext);
		UISystem.AddControl(m_ButtonReturn);
		#region Add the pages to the UISystem
		// m_TotalPages now counts the pages created, so a missing page is left out.
		int page = 0;
		while (page < m_TotalPages) {
			UISystem.AddControl((UIControl)m_Pages[page]);
			page++;
		}
		#endregion
		InitDebugHack();
	}
	
	public virtual void OnDisable() {
		UISystem.Shutdown();
	}
	
	public virtual void UpdatePageVisibility() {
		int i = 1;
		while (i <= m_TotalPages) {
			// Page i is stored at index i - 1, so m_CurrentPage 1 shows m_Pages[0].
			UIControl control = (UIControl)m_Pages[i - 1];
			if (i == m_CurrentPage) {
				control.SetVisible(true);
			} else {
				control.SetVisible(false);
			}
			i++;
		}
	}
	
	public virtual void Update() {
		UpdatePageVisibility();
		if (m_CurrentPage == 1) {
			m_ButtonBack.SetEnabled(false);
		} else {
			m_ButtonBack.SetEnabled(true);
		}
		// GoForward has no upper bound of its own, so disabling Next on the last page is what
		// keeps m_CurrentPage within the page count.
		if (m_CurrentPage == m_TotalPages) {
			m_ButtonNext.SetEnabled(false);
		} else {
			m_ButtonNext.SetEnabled(true);
		}
		if (m_ButtonNext.Clicked()) {
			GoForward();
		}
		if (m_ButtonBack.Clicked()) {
			GoBack();
		}
		if (m_ButtonReturn.Clicked() || Input.GetKeyDown(KeyCode.Escape)) {
			DoReturn();
		}
		UpdateDebugHack();
		UISystem.Update();
	}
	
	public virtual void GoBack() {
		if (m_CurrentPage > 1) {
			m_CurrentPage--;
		}
	}
	
	public virtual void GoForward() {
		m_CurrentPage++;
	}
	
	public virtual void InitDebugHack() {
		m_ButtonDebugHackA = (UIControl_Button)UIControlFactory.Instance().CreateControl("Stats_HackDebugButtonA");
		m_ButtonDebugHackB = (UIControl_Button)UIControlFactory.Instance().CreateControl("Stats_HackDebugButtonB");
		UISystem.AddControl(m_ButtonDebugHackA);
		UISystem.AddControl(m_ButtonDebugHackB);
	}
	
	public virtual void UpdateDebugHack() {
		// Ten A presses take the count from 0 to 10, ten B presses then take it to 20, and after
		// that each A press adds one. A B press in the first or last stage, or an A press in the
		// middle stage, returns it to 0.
		if (m_DebugCount < 10) {
			if (m_ButtonDebugHackA.Clicked()) {
				m_DebugCount = m_DebugCount + 1;
			}
			if (m_ButtonDebugHackB.Clicked()) {
				m_DebugCount = 0;
			}
		} else if (m_DebugCount < 20) {
			if (m_ButtonDebugHackA.Clicked()) {
				m_DebugCount = 0;
			}
			if (m_ButtonDebugHackB.Clicked()) {
				m_DebugCount = m_DebugCount + 1;
			}
		} else {
			if (m_ButtonDebugHackB.Clicked()) {
				m_DebugCount = 0;
			}
			if (m_ButtonDebugHackA.Clicked()) {
				m_DebugCount = m_DebugCount + 1;
				if (m_DebugCount == 30) {
				}
			}
		}
	}
}
