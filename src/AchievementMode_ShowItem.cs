/*
 * Detail screen for a single achievement, chosen by the static index s_AchievementToShow that the
 * board sets before switching here. Begin fills the title and description from config text and
 * points the icon at that achievement's texture. It shows the icon only if the achievement is
 * awarded, while the text shows either way. Back or Escape returns to board mode, whose Begin
 * applies the award visibility again.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementMode_ShowItem : LogicMode {
	
	private UIControl m_Backgrnd;
	
	private UIControl_Button m_ButtonBack;
	
	private UIControl_Text m_TitleText;
	private UIControl_Text m_DescriptionText;
	private UIControl_TextureRegion m_Icon;
	
	/// <summary>
	/// Shared between the two modes; it must hold a valid achievement index before this mode
	/// begins.
	/// </summary>
	public static int s_AchievementToShow;
	
	public AchievementMode_ShowItem () {
		try
		{
			m_Backgrnd = UIControlFactory.Instance().CreateControl("Achievements_Single_Empty");
			m_ButtonBack = (UIControl_Button)(UIControlFactory.Instance().CreateControl("Achievements_ButtonBack"));
			
			m_TitleText = (UIControl_Text)(UIControlFactory.Instance().CreateControl("Achievements_Title"));
			m_DescriptionText = (UIControl_Text)(UIControlFactory.Instance().CreateControl("Achievements_Description"));
			m_Icon = (UIControl_TextureRegion)(UIControlFactory.Instance().CreateControl("Achievements_Icon"));

			UISystem.AddControl (m_Backgrnd);
			
			UISystem.AddControl (m_ButtonBack);
			
			UISystem.AddControl (m_TitleText);
			UISystem.AddControl (m_DescriptionText);
			UISystem.AddControl (m_Icon);
		}
		catch (Exception e)
		{
			Loader.DoLoad (Loader.SCENE_BOOT);
		}
		
		EnableControls (false);
	}

	override public void Begin (int PreviousMode) 
	{
		EnableControls (true);

		m_TitleText.SetText (Achievements.GetAchievementTitle(s_AchievementToShow));
		m_DescriptionText.SetText (Achievements.GetAchievementDescription(s_AchievementToShow));
		
		// The icon is taken out of UISystem while its texture changes; for example, index 3 gives
		// ach_3, or ach_3_ipad on high-res builds.
		UISystem.RemoveControl (m_Icon);
		m_Icon.SetTextureName (Achievements.GetAchievementTextureName(s_AchievementToShow));
		UISystem.AddControl (m_Icon);
		
		if (Achievements.IsAwarded(s_AchievementToShow)) {
			m_Icon.SetVisible (true);
			m_Icon.SetEnabled (true);
		} else {
			m_Icon.SetVisible (false);
			m_Icon.SetEnabled (false);
		}
	}
	
	override public void End (int NextMode) 
	{
		EnableControls (false);
	}
	
	override public void Update () 
	{
		base.Update ();
		if (m_ButtonBack.Clicked () || Input.GetKeyDown (KeyCode.Escape)) 
		{
			SetLogicMode(Achievement_Modes.BoardMode);
		}
	}
	
	
	public virtual void EnableControls (bool enabled) 
	{
		m_ButtonBack.SetVisible (enabled);
		m_ButtonBack.SetEnabled (enabled);
		m_Backgrnd.SetEnabled (enabled);
		m_Backgrnd.SetVisible (enabled);
		m_TitleText.SetVisible (enabled);
		m_TitleText.SetEnabled (enabled);
		m_DescriptionText.SetVisible (enabled);
		m_DescriptionText.SetEnabled (enabled);
		m_Icon.SetVisible (enabled);
		m_Icon.SetEnabled (enabled);
	}
}
