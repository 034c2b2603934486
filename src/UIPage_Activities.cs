/*
 * Runs the activities menu as a page with six fixed buttons followed by a run of option buttons,
 * all driven by a set of modes. Inactive waits for UITasks.ActivitiesMenu, and Active shows the
 * four top buttons. Two list modes load a filtered activity list and page through it, and an
 * interact mode hides the menu and enables interaction until its Done button is pressed. Every
 * active mode closes the menu when the UITasks flags change. Each frame it writes any clicked
 * option to UITasks.SelectedActivity.
 */
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// These values are indices into the page's controls and match the registration order in
/// UIPage_Activities.Initialise.
/// </summary>
[System.Serializable]
public class ButtonID {
public static int Actions = 0;
public static int Activities = 1;
public static int Touch = 2;
public static int Speak = 3;
public static int Up = 4;
public static int Down = 5;
}

[System.Serializable]
public class UIPageMode_Activities:UIPageMode {
/// <summary>
/// The same owner that GetUIPage returns, cast to the activities page so the mode can reach its
/// paging helpers.
/// </summary>
protected virtual UIPage_Activities ActivitiesPage() {
	return (UIPage_Activities)GetOwner ();
}

} // UIPageMode_Activities

[System.Serializable]
public class UIPageMode_Activities_Inactive:UIPageMode_Activities {

public override void Begin(int PreviousMode) {
	GetUIPage().SetControlsVisible(false);
}
public override void Update() {
	// The menu opens only while the activities flag is set and the character info is not showing.
	if (UITasks.ActivitiesMenu && !UITasks.ShowGirlInfo) {
		SetLogicMode(LogicModeID.Active);
	}
}

} // UIPageMode_Activities_Inactive

[System.Serializable]
public class UIPageMode_Activities_Active_Base:UIPageMode_Activities {

/// <summary>
/// Resets the page to a common state: all controls visible and enabled, with scroll buttons and
/// options hidden. Subclasses then adjust individual buttons after calling this.
/// </summary>
public override void Begin(int PreviousMode) {
	ActivitiesPage().SetControlsVisible(true);
	ActivitiesPage().SetControlsEnabled(true);
	ActivitiesPage().ShowUpDown(false);
	ActivitiesPage().HideOptions();
}

/// <summary>
/// The buttons are checked in a fixed order, and the first one clicked wins. Speak only raises
/// UITasks.SpeakSelected and keeps the current mode, yet still returns true so Update skips the
/// option check for that frame.
/// </summary>
protected virtual bool SetNextMode() {
	if (ActivitiesPage().Button(ButtonID.Actions).Clicked()) {
		SetLogicMode(LogicModeID.Actions);
		return true;
	}
	if (ActivitiesPage().Button(ButtonID.Activities).Clicked()) {
		SetLogicMode(LogicModeID.Activities);
		return true;
	}
	if (ActivitiesPage().Button(ButtonID.Touch).Clicked()) {
		SetLogicMode(LogicModeID.Interact);
		return true;
	}

	if (ActivitiesPage().Button(ButtonID.Speak).Clicked()) {
		UITasks.SpeakSelected = true;
		return true;
	}
	
	return false;
}
public override void Update() {
	// Closing takes priority over any button click in the same frame.
	if (!UITasks.ActivitiesMenu || UITasks.ShowGirlInfo) {
		SetLogicMode(LogicModeID.Inactive);
	}
	else {
		if (SetNextMode()) return;
		// Written every frame, so the value is null unless an option was clicked this frame.
		UITasks.SelectedActivity = ActivitiesPage().SelectedDef();
	}
}

} // UIPageMode_Activities_Active_Base

[System.Serializable]
public class UIPageMode_Activities_Active:UIPageMode_Activities_Active_Base {

/// <summary>
/// Re-enables all four top buttons, since the list modes leave one of them disabled.
/// </summary>
public override void Begin(int PreviousMode) {
	base.Begin(PreviousMode);
	ActivitiesPage().Button(ButtonID.Actions).SetEnabled(true);
	ActivitiesPage().Button(ButtonID.Activities).SetEnabled(true);
	ActivitiesPage().Button(ButtonID.Touch).SetEnabled(true);
	ActivitiesPage().Button(ButtonID.Speak).SetEnabled(true);

	ActivitySheet.Instance().UpdateCounters();
}

} // UIPageMode_Activities_Active

[System.Serializable]
public class UIPageMode_Activities_ListMenus:UIPageMode_Activities_Active_Base {

/// <summary>
/// Kept per mode instance, so each list mode reopens on the page it last showed.
/// </summary>
private int m_FirstIndex;

public override void Begin(int PreviousMode) {
	base.Begin(PreviousMode);
	ActivitiesPage().Button(ButtonID.Touch).SetEnabled(true);
	ActivitiesPage().Button(ButtonID.Speak).SetEnabled(true);
	ActivitiesPage().ShowUpDown(true);

	// SetFirstActivity clamps the saved index against the list loaded by the subclass, and it must
	// come before BuildOptions, which reads it.
	ActivitiesPage().SetFirstActivity(m_FirstIndex);
	ActivitiesPage().BuildOptions();
	ActivitiesPage().UpdateUpDownState();
}
public override void Update() {
	// Records the scroll position before base.Update may switch modes, so re-entering this mode
	// restores it.
	m_FirstIndex = ActivitiesPage().GetFirstActivity();
	base.Update();
	ActivitiesPage().UpdateUpDownState();
}

} // UIPageMode_Activities_ListMenus

[System.Serializable]
public class UIPageMode_Activities_Actions:UIPageMode_Activities_ListMenus {

/// <summary>
/// The list must be loaded before base.Begin, because ListMenus.Begin clamps the index and builds
/// the options from it.
/// </summary>
public override void Begin(int PreviousMode) {
	ActivitiesPage().SelectOptions(1);
	base.Begin(PreviousMode);
	ActivitiesPage().Button(ButtonID.Actions).SetEnabled(false);
	ActivitiesPage().Button(ButtonID.Activities).SetEnabled(true);
}

} // UIPageMode_Activities_Actions

[System.Serializable]
public class UIPageMode_Activities_Activities:UIPageMode_Activities_ListMenus {

/// <summary>
/// Same order as the other list mode, but with type filter 2 and the other top button disabled.
/// </summary>
public override void Begin(int PreviousMode) {
	ActivitiesPage().SelectOptions(2);
	base.Begin(PreviousMode);
	ActivitiesPage().Button(ButtonID.Actions).SetEnabled(true);
	ActivitiesPage().Button(ButtonID.Activities).SetEnabled(false);
}

} // UIPageMode_Activities_Activities

[System.Serializable]
public class UIPageMode_Activities_Interact:UIPageMode_Activities_Active_Base {
private UIControl_Button m_DoneButton;

/// <summary>
/// Hides the menu, turns on MotorTasks.AllowInteraction and moves the fixed camera to its full-body
/// position starting from the free camera's pose. The Done button is added to UISystem directly,
/// not to the page, so End has to remove it.
/// </summary>
public override void Begin(int PreviousMode) {
	base.Begin(PreviousMode);
	ActivitiesPage().Button(ButtonID.Actions).SetVisible(false);
	ActivitiesPage().Button(ButtonID.Activities).SetVisible(false);
	ActivitiesPage().Button(ButtonID.Touch).SetVisible(false);
	ActivitiesPage().Button(ButtonID.Speak).SetVisible(false);
	ActivitiesPage().HideOptions();

	MotorTasks.AllowInteraction = true;
	FixedCamera.SetTargetPositionFrom(FixedCamera.POS_FULLBODY, FreeCamera.GetCamera().transform.position, FreeCamera.ComputeLookAt());
	m_DoneButton = (UIControl_Button)UIControlFactory.Instance().CreateControl("Activities_InteractDone");
	UISystem.AddControl(m_DoneButton);
}

public override void Update() {
	base.Update();
	// base.Update runs first, so clearing the menu flag still closes the menu from this mode.
	if (m_DoneButton.Clicked()) SetLogicMode(LogicModeID.Active);
}

/// <summary>
/// Undoes Begin: interaction is turned off, the Done button removed and the four top buttons shown
/// again.
/// </summary>
public override void End(int NextMode) {
	MotorTasks.AllowInteraction = false;
	UISystem.RemoveControl(m_DoneButton);
	ActivitiesPage().Button(ButtonID.Actions).SetVisible(true);
	ActivitiesPage().Button(ButtonID.Activities).SetVisible(true);
	ActivitiesPage().Button(ButtonID.Touch).SetVisible(true);
	ActivitiesPage().Button(ButtonID.Speak).SetVisible(true);
}

} // UIPageMode_Activities_Interact

[System.Serializable]
public class UIPage_Activities:UIPage {

/// <summary>
/// Static page size shared by every instance; Initialise sets it to 10 for the high-resolution HUD
/// and 5 otherwise.
/// </summary>
private static int m_NumMenuOptions = 5;
public static int GetNumMenuOptions() {
	return m_NumMenuOptions;
}

public override void Main() {
}

private Array m_ListedActivities;
private Array m_ShownActivities;
private int m_FirstActivity;

/// <summary>
/// Negative indices, or indices at or past the list length, fall back to 0; for example, 12 with 8
/// listed activities becomes 0. With no list loaded yet, only the lower bound is applied.
/// </summary>
public virtual void SetFirstActivity(int idx) {
	if (idx < 0) idx = 0;
	if (m_ListedActivities != null && idx >= m_ListedActivities.length) idx = 0;
	m_FirstActivity = idx;
}
public virtual int GetFirstActivity() {
	return m_FirstActivity;
}	

/// <summary>
/// Moves by whole pages and rebuilds the options. Down has no bound of its own but is disabled once
/// the next page would be empty. With 5 per page and 12 listed, Down stays enabled at 0 and 5 (5
/// &lt; 12 and 10 &lt; 12) and is disabled at 10 (15 &lt; 12 fails). Up only moves when a full page
/// back exists.
/// </summary>
public virtual void UpdateUpDownState() {
	if (Button(ButtonID.Down).Clicked()) {
		m_FirstActivity += m_NumMenuOptions;
		BuildOptions();
	}
	if (Button(ButtonID.Up).Clicked()) {
		if (m_FirstActivity >= m_NumMenuOptions) {
			m_FirstActivity -= m_NumMenuOptions;
			BuildOptions();
		}
	}
	Button(ButtonID.Up).SetEnabled(m_FirstActivity != 0);
	Button(ButtonID.Down).SetEnabled((m_FirstActivity + m_NumMenuOptions) < m_ListedActivities.length);
}

/// <summary>
/// Loads the activity list for the given type filter, replacing the one used by BuildOptions,
/// SelectedDef and paging.
/// </summary>
public virtual void SelectOptions(int TypeFilter) {
	var m_ActivitySheet = ActivitySheet.Instance();
	m_ListedActivities = m_ActivitySheet.ListAvailable(TypeFilter);
}

/// <summary>
/// Fills option slots from m_FirstActivity onward until the page is full or the list ends, then
/// hides every unused slot. Null entries are skipped without using a slot, so each shown slot index
/// matches its position in m_ShownActivities. Labels carry the money change: a MoneyChange of -20
/// appends " -$20", 15 appends " +$15", and 0 appends nothing.
/// </summary>
public virtual void BuildOptions() {
	m_ShownActivities = new Array();
	var numShown = 0;
	for (var i = 0; i < m_ListedActivities.length && numShown < m_NumMenuOptions; i++) {
		if ((i + m_FirstActivity) < m_ListedActivities.length) {
			var actDef = (ActivityDef)m_ListedActivities[i + m_FirstActivity];
			if (actDef != null) {
				var optBtn = (UIControl_TextButton)OptionButton(numShown);
				var str = actDef.Title;
				if (actDef.MoneyChange < 0) {
					str += " -$" + (0 - actDef.MoneyChange);
				}
				else if (actDef.MoneyChange > 0) {
					str += " +$" + actDef.MoneyChange;
				}
				optBtn.SetText(str);
				optBtn.SetVisible(true);
				m_ShownActivities.Add(actDef);
				numShown++;
			}
		}
		else {
			break;	
		}
	}
	for (var i = numShown; i < m_NumMenuOptions; i++) {
		var optBtn = OptionButton(i);
		optBtn.SetVisible(false);
	}
}

/// <summary>
/// Maps a clicked slot back to its activity through the slot order set by BuildOptions; null means
/// no option was clicked.
/// </summary>
public virtual ActivityDef SelectedDef() {
	for (var i = 0; i < m_NumMenuOptions; i++) {
		var optBtn = OptionButton(i);
		if (optBtn.Clicked()) {
			return (ActivityDef)m_ShownActivities[i];
		}
	}
	return null;
}

/// <summary>
/// Hides every option slot.
/// </summary>
public virtual void HideOptions() {
	var numShown = 0;
	for (var i = 0; i < m_NumMenuOptions; i++) {
		var optBtn = (UIControl_TextButton)OptionButton(i);
		optBtn.SetVisible(false);
	}
	for (var i = numShown; i < m_NumMenuOptions; i++) {
		var optBtn = OptionButton(i);
		optBtn.SetVisible(false);
	}
}

public virtual void ShowUpDown(bool b) {
	Button(ButtonID.Up).SetVisible(b);
	Button(ButtonID.Down).SetVisible(b);
}

/// <summary>
/// Option slots follow the six fixed buttons, so slot i is control 6 + i.
/// </summary>
public virtual UIControl_Button OptionButton(int i) {
	return (UIControl_Button)m_Controls[i + 6];
}

public virtual UIControl_Button Button(int i) {
	return (UIControl_Button)m_Controls[i];
}

/// <summary>
/// The page size is chosen first because it sets how many option controls are created. The first
/// option keeps the factory's position, and each later one has its y increased by 55 × i; slot 3,
/// for example, moves by 165. Controls and modes are only created when a factory exists, but the
/// method returns true either way.
/// </summary>
public override bool Initialise() {
	if (Build.UseHighResHUD()) m_NumMenuOptions = 10;
	else m_NumMenuOptions = 5;

	if (UIControlFactory.HasInstance()) {
		RegisterControl(UIControlFactory.Instance().CreateControl("Activities_Actions")); // 0
		RegisterControl(UIControlFactory.Instance().CreateControl("Activities_Activities")); // 1
		RegisterControl(UIControlFactory.Instance().CreateControl("Activities_Touch")); // 2
		RegisterControl(UIControlFactory.Instance().CreateControl("Activities_Speak")); // 3
		RegisterControl(UIControlFactory.Instance().CreateControl("Activities_ScrollUp")); // 4
		RegisterControl(UIControlFactory.Instance().CreateControl("Activities_ScrollDown")); // 5

		var optSpacing = 0;
		for (var i = 0; i < m_NumMenuOptions; i++) {
			var o = UIControlFactory.Instance().CreateControl("Activities_Options");
			RegisterControl(o); // 6 + i

			if (i == 0) {
				optSpacing = 55;
			}
			else {
				var r = o.Dimensions();
				r.y += optSpacing * i;
				o.SetDimensions(r);
			}

		}

		RegisterMode(new UIPageMode_Activities_Inactive(), LogicModeID.Inactive);
		RegisterMode(new UIPageMode_Activities_Active(), LogicModeID.Active);
		RegisterMode(new UIPageMode_Activities_Actions(), LogicModeID.Actions);
		RegisterMode(new UIPageMode_Activities_Activities(), LogicModeID.Activities);
		RegisterMode(new UIPageMode_Activities_Interact(), LogicModeID.Interact);
		SetLogicMode(LogicModeID.Inactive);
	}
	return true;
}

} // UIPage_Activities
