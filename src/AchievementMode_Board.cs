/*
 * Shows a grid of achievement icons, each cut from one board texture, with a button placed over
 * each icon. All controls are built once in the constructor, registered with UISystem and hidden.
 * Begin shows them and then hides the icons of achievements not yet awarded. End hides everything
 * again. A click on an icon button stores its index in
 * AchievementMode_ShowItem.s_AchievementToShow and switches to the detail mode. Back or Escape
 * loads the main menu scene.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class AchievementMode_Board : LogicMode {
	private UIControl m_AchievementsBackgrnd;
	private UIControl_Button m_ButtonBack;
	
	/// <summary>
	/// Icons and buttons are parallel lists, and index i in both is achievement number i.
	/// </summary>
	private Array m_AchievementIcons;
	private Array m_AchievementButtons;
	
	private int m_AchievementCount;
	private int m_AchievementPerRow;
	
	public AchievementMode_Board () {
		m_AchievementIcons = new Array ();
		m_AchievementButtons = new Array ();
		
		m_AchievementCount = Config.GetInt ("achievement_count");
		m_AchievementPerRow = Config.GetInt ("achievement_per_row");

		try
		{
			m_AchievementsBackgrnd = UIControlFactory.Instance ().CreateControl ("Achievements_Background");
			m_ButtonBack = (UIControl_Button)UIControlFactory.Instance ().CreateControl ("Achievements_ButtonBack");
			
			// High-res builds place the board at offset 70,98 inside a 768x1024 texture; other
			// builds use 28,50 inside 320x480.
			int boardLeft = Build.UseHighResHUD() ? 70 : 28;
			int boardTop = Build.UseHighResHUD() ? 98 : 50;
			int textureWidth = Build.UseHighResHUD() ? 768 : 320;
			int textureHeight = Build.UseHighResHUD() ? 1024 : 480;
				
			for (int i=0; i<m_AchievementCount; i++)
			{
				UIControl_TextureRegion icon = (UIControl_TextureRegion)UIControlFactory.Instance ().CreateControl ("Achievements_Board");
				// Fills the grid row by row: with 4 per row, i = 6 gives column 2 and row 1, so
				// left = boardLeft + 2 icon widths.
				int x = i % m_AchievementPerRow;
				int y = i / m_AchievementPerRow;
				float left = boardLeft + icon.GetSize().x * x;
				float top = boardTop + icon.GetSize().y * y;
	           	// Turns the pixel rectangle into 0..1 texture coordinates: with left 28 and a
	           	// width of 320, the U value is 0.0875.
	           	Vector2 uvMin = new Vector2 (left / textureWidth, top / textureHeight);
	           	Vector2 uvMax = new Vector2 ((left + icon.GetSize().x) / textureWidth, (top + icon.GetSize().y) / textureHeight);
				icon.SetUVMin (uvMin);
				icon.SetUVMax (uvMax);
				if (Build.UseHighResHUD())
					icon.SetPosIPad (new Vector2 (left, top));
				else
					icon.SetPos (new Vector2 (left, top));  
				m_AchievementIcons.Add (icon);
				
				UIControl_Button button = (UIControl_Button)UIControlFactory.Instance().CreateControl("Achievements_Button");
				m_AchievementButtons.Add (button);
				if (Build.UseHighResHUD())
					button.SetPosIPad (new Vector2 (left, top));
				else
					button.SetPos (new Vector2 (left, top));
			}
		}
		catch (Exception e)
		{
			Loader.DoLoad (Loader.SCENE_BOOT);
		}
					
		UISystem.AddControl (m_AchievementsBackgrnd);
		UISystem.AddControl (m_ButtonBack);
		
		for (int i = 0; i < m_AchievementCount; i++) 
		{
			UISystem.AddControl ((UIControl)m_AchievementIcons[i]);
			UISystem.AddControl ((UIControl)m_AchievementButtons[i]);
		}
		
		// Starts hidden, and Begin reveals the board when this mode becomes active.
		EnableControls (false);
	}
	
	override public void Begin (int PreviousMode) 
	{
		EnableControls (true);
		for (int i = 0; i < m_AchievementCount; i++) 
		{
			UIControl control = (UIControl)m_AchievementIcons [i];
			// Only the icon depends on the award, so buttons stay enabled and an unawarded
			// achievement can still be opened.
			if (Achievements.IsAwarded(i)) {
				control.SetVisible(true);
				control.SetEnabled (true);
			} else {
				control.SetVisible(false);
				control.SetEnabled (false);
			}
		}

	}
	
	override public void End (int NextMode) 
	{
		EnableControls (false);
	}
	
	override public void Update () 
	{
		base.Update ();
		if(m_ButtonBack.Clicked () || Input.GetKeyDown(KeyCode.Escape))
		{
			Loader.DoLoad (Loader.SCENE_MAINMENU,true);
		}
		else
		{
			for (int i=0; i<m_AchievementCount; i++) 
			{
				UIControl_Button button = (UIControl_Button)m_AchievementButtons [i];
				// The first clicked button wins; the index must be stored before SetLogicMode,
				// because ShowItem's Begin reads it.
				if (button.Clicked()) {
					AchievementMode_ShowItem.s_AchievementToShow = i;
					SetLogicMode(Achievement_Modes.ShowItem);
					break;
				}
				
			}
		}
	}
	
	/// <summary>
	/// Visibility and input are switched together for every board control.
	/// </summary>
	public virtual void EnableControls (bool enabled) 
	{
		for (int i=0; i< m_AchievementCount; i++) 
		{
			UIControl control = (UIControl)m_AchievementButtons[i];
			control.SetEnabled (enabled);
			control.SetVisible (enabled);
			control = (UIControl)m_AchievementIcons[i];
			control.SetEnabled (enabled);
			control.SetVisible (enabled);
		}

		m_AchievementsBackgrnd.SetEnabled (enabled);
		m_AchievementsBackgrnd.SetVisible (enabled);	

		m_ButtonBack.SetEnabled (enabled);
		m_ButtonBack.SetVisible (enabled);	
	}
}
