/*
 * Runs the eight-page match-making wizard. Start creates the buttons and pages, and then Update
 * handles each frame: Next and Back, cheat names and the completion page. Only the page at
 * m_CurrentPage is enabled, so only that page holds its texture, and Update and OnGUI forward only
 * to that page. On the completion page (index 7) the controller waits 30 frames and then starts
 * girl generation. Pressing Back on the first page returns to the main menu and fills in "Player"
 * if the name is empty.
 */
using System;
using UnityEngine;

/// <summary>
/// Controls the Match Making scene - selecting attributes for the player
/// and girl
/// </summary>
[System.Serializable]
public class MatchMakingController : MonoBehaviour
{
	/// <summary>
	/// Index into m_Pages. Index 0 is name entry and index 7 is the completion page, which Update
	/// treats specially.
	/// </summary>
	public int m_CurrentPage;
	/// <summary>
	/// Counts frames spent on the completion page. From the 30th frame on, Update acts every frame,
	/// so music removal is polled until it finishes.
	/// </summary>
	private int m_UpdateCount;
	
	private UIControl_Button 				m_ButtonNext;
	private UIControl_Button 				m_ButtonBack;
	private UIControl_Text 					m_CheatText;
	/// <summary>
	/// Seconds for which the cheat text stays visible. CheckCheatActivation sets it to 4 and Update
	/// counts it down by deltaTime.
	/// </summary>
	private float 							m_CheatTimer;
	private System.Collections.ArrayList 	m_Pages = new System.Collections.ArrayList();
	/// <summary>
	/// Keeps the last unload request so that a new one starts only after the previous one has
	/// finished.
	/// </summary>
	private AsyncOperation 					m_UnloadOperation;
	
	/// <summary>
	/// Kicks off the girl attribute generation
	/// </summary>
	public virtual void StartGirlGeneration()
	{
		// Attributes are reset before the character generation scene is loaded.
		GirlAttributes.Reset();	
		Loader.DoLoad( Loader.SCENE_CHARACTERGENERATION, false);
	}
	
	public virtual void DoUnloadUnusedObjects()
	{
		if( m_UnloadOperation == null || m_UnloadOperation.isDone)
			m_UnloadOperation = Resources.UnloadUnusedAssets();
	}
	
	public virtual void Start()
	{
		UISystem.Initialise();
		// If any of the three controls fails to create, the boot scene is loaded instead.
		try 
		{
			m_ButtonBack = (UIControl_Button) UIControlFactory.Instance().CreateControl( "MatchMaking_ButtonBack");
	        m_ButtonNext = (UIControl_Button) UIControlFactory.Instance().CreateControl( "MatchMaking_ButtonNext");
			m_CheatText  = (UIControl_Text)   UIControlFactory.Instance().CreateControl( "MatchMaking_CheatEnabledText");
		}
		catch( Exception)
		{
			Loader.DoLoad( Loader.SCENE_BOOT);
		}

        UISystem.AddControl(UIControlFactory.Instance().CreateControl("MatchMaking_BackgroundBottom"));
        UISystem.AddControl( m_ButtonBack);
        UISystem.AddControl( m_ButtonNext);
        UISystem.AddControl( m_CheatText);
		// The cheat text stays hidden until CheckCheatActivation starts m_CheatTimer.
		m_CheatText.SetVisible( false);
		Cheats.ClearCheats();
		
		// The order of these adds fixes the page indices. The final plain base page becomes index
		// 7, the completion page that Update checks for.
		m_Pages.Add( new MatchMakingPage_NameEntry( "specific/textures/match_making/Matching_02_Basic_info"));
		m_Pages.Add( new MatchMakingPage_Page1( "specific/textures/match_making/Matching_03_RateYourself_pg1"));
		m_Pages.Add( new MatchMakingPage_Page2( "specific/textures/match_making/Matching_04_RateYourself_pg2"));
		m_Pages.Add( new MatchMakingPage_Page3( "specific/textures/match_making/Matching_05_player_physical"));
		m_Pages.Add( new MatchMakingPage_Page4( "specific/textures/match_making/Matching_06_RateYourMate_pg1"));
		m_Pages.Add( new MatchMakingPage_Page5( "specific/textures/match_making/Matching_07_RateYourMate_pg2"));
		m_Pages.Add( new MatchMakingPage_Page6( "specific/textures/match_making/Matching_08_PartnerPhysical"));
		m_Pages.Add( new MatchMakingPageBase( "specific/textures/match_making/Matching_09_Complete"));
		UpdateActivePage();
	}
	
	public virtual void OnDisable()
	{
		UISystem.Shutdown();				
	}
	
	/// <summary>
	/// Updates the active page based on the page index.
	/// </summary>
	public virtual void UpdateActivePage()
	{
		for( int i = 0; i < m_Pages.Count; ++i)
		{
			MatchMakingPageBase page = (MatchMakingPageBase) m_Pages[ i];
			// Enabling a page loads its texture and disabling it drops the texture, so only the
			// current page keeps one in memory.
			page.SetEnabled( i == m_CurrentPage);
		}
	}
	
	/// <summary>
	/// Checks to see if a cheat has been activated
	/// </summary>
	/// <returns>
	/// Returns true if a cheat was activated.
	/// </returns>
	public virtual bool CheckCheatActivation()
	{
		// The typed first name doubles as cheat input. On a match the name is cleared and true is
		// returned, so Update skips GoForward and page 0 disables Next on the following frame.
		if( Cheats.IsCheat( PlayerAttributes.GetFirstName()))
		{
			SoundFX.PlayAudioClip( "audio__fx_cheat_enabled");
			// A lite build shows a refusal message instead of setting the cheat, but the name is
			// still cleared and the timer still runs.
			if( Build.IsFreeVersion())
				m_CheatText.SetText( "cheat not available on lite version");
			else
				Cheats.SetCheat( PlayerAttributes.GetFirstName());
			PlayerAttributes.SetFirstName( string.Empty);
			m_CheatTimer = 4.0f;
			return true;
		}
		return false;
	}
	
	public virtual void Update()
	{
		if( m_CurrentPage == 7)
		{
			m_UpdateCount = m_UpdateCount + 1;
			if( m_UpdateCount >= 30)
			{
				// While an MVG build still has music, removal is stepped each frame, and
				// generation starts only once HasMusic reports false.
				if( Build.IsMVG() && LoaderController.HasMusic())
				{
					LoaderController.UpdateRemoveMusic();
				}
				else
				{
					StartGirlGeneration();
				}
			}
		}
		// Next is disabled only on page 0 while the name is empty; on every other page it is
		// enabled.
		if( m_CurrentPage == 0 && PlayerAttributes.GetFirstName().Length <= 0)
			m_ButtonNext.SetEnabled( false);
		else
			m_ButtonNext.SetEnabled( true);
		
		if( m_ButtonNext.Clicked())
		{
			if( !CheckCheatActivation())
			{
				GoForward();				
				DoUnloadUnusedObjects();
			}
		}
		
		if( m_ButtonBack.Clicked() || Input.GetKeyDown( KeyCode.Escape))
		{
			if( m_CurrentPage != 0)
			{
				GoBack();
				DoUnloadUnusedObjects();				
			}
			else
			{
				// Leaving with an empty name stores "Player" first. The return skips the page
				// update after the scene load.
				if( PlayerAttributes.GetFirstName().Length <= 0)
					PlayerAttributes.SetFirstName( "Player");
				Loader.DoLoad( Loader.SCENE_MAINMENU);	
				return;
			}
		}
		
		// Hiding both buttons on the completion page keeps GoForward from moving past index 7.
		if( m_CurrentPage == 7)
		{
			m_ButtonBack.SetVisible(false);
			m_ButtonNext.SetVisible(false);
		}
	
		
		if (m_CheatTimer > 0)
		{
			m_CheatText.SetVisible( true);
			m_CheatTimer -= Time.deltaTime;
		}
		else
		{
			m_CheatText.SetVisible( false);
		}
		
		UISystem.Update();
		
		CHK.DO( m_CurrentPage < m_Pages.Count, "Invalid page index.");
		MatchMakingPageBase page = (MatchMakingPageBase) m_Pages[ m_CurrentPage];
		page.Update();
	}
	
	/// <summary>
	/// Function called when the back button is touched
	/// </summary>
	public virtual void GoBack()
	{
		if( m_CurrentPage > 0)
			m_CurrentPage--;

		UpdateActivePage();
	}
	
	/// <summary>
	/// Function called when the next button is touched
	/// </summary>
	public virtual void GoForward()
	{
		// There is no upper bound here, so the index stays valid only because the buttons are
		// hidden on page 7.
		m_CurrentPage++;
		UpdateActivePage();
	}
	
	public virtual void OnGUI()
	{
		CHK.DO( m_CurrentPage < m_Pages.Count, "Invalid page index.");
		MatchMakingPageBase page = (MatchMakingPageBase) m_Pages[ m_CurrentPage];
		page.OnGUI();
	}
}
