/*
 * Presents the screen that offers the full game and waits for the player's choice. Start adds a
 * background, a texture, two buttons and a text control, keeping the buttons and text in fields so
 * Update can poll them. The text is one of two feature lists chosen by Build.IsMVG, with the
 * customise line left out of Android builds. Update returns to the main menu when the player
 * declines, when the full game is already unlocked, or after starting the purchase; otherwise it
 * ticks the purchase manager and the UI. OnDisable shuts down the UI system that Start
 * initialised.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BuyMeMoreInfoScreenController : MonoBehaviour
{
	private UIControl_Button m_ButtonDoIt;
	private UIControl_Button m_ButtonNotReady;
	private UIControl_Text m_TextControl;
	
	public BuyMeMoreInfoScreenController()
	{
	}

	/* unity event functions */
	
	public void Start ()
	{
		// The UI system must be initialised before controls are added; OnDisable's Shutdown is its
		// counterpart.
		UISystem.Initialise();
		UISystem.AddControl(UIControlFactory.Instance().CreateControl("Stats_Background"));
		UISystem.AddControl(UIControlFactory.Instance().CreateControl("BuyMeMoreInfo_FullVersionTexture"));	
		
		UIControl_Button buy_me,not_ready;
		buy_me = (UIControl_Button)UIControlFactory.Instance().CreateControl("BuyMeMoreInfo_LetsDoIt");
		not_ready = (UIControl_Button)UIControlFactory.Instance().CreateControl("BuyMeMoreInfo_ImNotReady");
		
		
		// we need to populate this in code depending on the build
		UIControl_Text more_info_text;
		more_info_text = (UIControl_Text)UIControlFactory.Instance().CreateControl("BuyMeMoreInfo_Text");
		
		m_ButtonDoIt = buy_me;
		m_ButtonNotReady = not_ready;
		m_TextControl = more_info_text;
		
		UISystem.AddControl(m_ButtonDoIt);
		UISystem.AddControl(m_ButtonNotReady);	
		UISystem.AddControl(m_TextControl);		
	
		// set text
		string more_info_string_g = "";
		string more_info_string_b = "";
		
		if(Build.IsMVG()) {
			
			more_info_string_b += "* 1000's of virtual guys to choose\n";
			more_info_string_b += "* Get closer to your girlfriend through\n  20+ progressive levels of gameplay\n";
			more_info_string_b += "* Unlock ALL the actions and activities\n";
			more_info_string_b += "* Collect all the achievements!\n";
			more_info_string_b += "* Have her try on new clothes,\n  including lingerie!\n";
			more_info_string_b += "* Discover cheat codes\n";
			if (!Build.IsAndroidBuild()) {
				more_info_string_b += "* Customize your girlfriend!\n";
			}
			more_info_string_b += "* No ads!\n";
			
		} else {
	
			more_info_string_g += "* 1000's of virtual hunks to choose\n";
			more_info_string_g += "* Get closer to your boyfriend through\n  20+ progressive levels of gameplay\n";
			more_info_string_g += "* Unlock ALL the actions and activities\n";
			more_info_string_g += "* Collect all the achievements!\n";
			more_info_string_g += "* Discover cheat codes\n";
			if (!Build.IsAndroidBuild()) {
				more_info_string_g += "* Customize your boyfriend!\n";
			}
			more_info_string_g += "* No ads!\n";
		}
		
		// The text shown follows the same MVG check, so it is the list that was filled.
		if (!Build.IsMVG())
		{
			m_TextControl.SetText(more_info_string_g);
		}
		else
		{
			m_TextControl.SetText(more_info_string_b);			
		}
	}
	
	public void Update ()
	{
		// Checking the unlock here sends back a player who already owns the game, or whose
		// purchase completes while this screen is open.
		if (m_ButtonNotReady.Clicked() || InAppPurchaseManager.IsFullGameUnlocked())
		{
			Loader.DoLoad(Loader.SCENE_MAINMENU);		// go back to the main menu
		}
		else 
			if ( m_ButtonDoIt.Clicked())
		{
				// The screen leaves straight after starting the purchase and does not wait for its
				// result.
				InAppPurchaseManager.BuyUnlockFullGame();
				Loader.DoLoad(Loader.SCENE_MAINMENU);		// go back to the main menu
		}
		else
		{	
			// update inappp manager
			InAppPurchaseManager.Update();
			
		    // update subscreen
			UISystem.Update();
		}
	}
	
	public void OnDisable ()
	{
		UISystem.Shutdown();
	}

}
