/*
 * Shows one awarded achievement. Begin pops it from Achievements, fills the title, adds an icon
 * control straight to UISystem, and pauses the jukebox after recording its earlier state. The
 * continue button, control 0, stays hidden until MotorTasks.Celebrate is false. Clicking it sets
 * UITasks.AwardAchievementEnded and returns to Inactive, after which End removes the icon and
 * restores the jukebox.
 */
using UnityEngine;

[System.Serializable]
public class UIPageMode_Achievement_Active:UIPageMode {

public bool m_WasJukeboxPaused;

public override void Begin(int PreviousMode) {
	var achId = Achievements.PopAwardedAchievement();
	
	var title = (UIControl_Text)GetUIPage().GetControlByName("InGameAchievement_Title");
	if (title != null) title.SetText(Achievements.GetAchievementTitle(achId)); 

	var icon = (UIControl_TextureRegion)UIControlFactory.Instance().CreateControl("InGameAchievement_Icon");
	if (icon != null) {
		icon.SetTextureName(Achievements.GetAchievementTextureName(achId));
		UISystem.AddControl(icon);
	}
	GetUIPage().SetControlsVisible(true);	
    GetUIPage().GetControl(0).SetVisible(false);
	
	SoundFX.PlayAudioClip("audio__fx_achievement_awarded");	
	m_WasJukeboxPaused = MusicJukebox.IsPaused();
	MusicJukebox.SetPaused(true);
}

public override void Update() {
	if (!MotorTasks.Celebrate) {
		var btn = (UIControl_Button)GetUIPage().GetControl(0);
		btn.SetVisible(true);
		btn.SetEnabled(true);
		if (btn.Clicked()) {
			UITasks.AwardAchievementEnded = true;
			SetLogicMode(LogicModeID.Inactive);
		}
	}
}

public override void End(int NextMode) {
	// The icon is looked up by name because it was never registered with the page.
	var icon = UISystem.GetControlByName("InGameAchievement_Icon");
	if (icon != null) UISystem.RemoveControl(icon);
	MusicJukebox.SetPaused(m_WasJukeboxPaused);
}

} // UIPageMode_Achievement_Active
