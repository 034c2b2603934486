/*
 * A base page that owns an ordered list of UI controls and adds each control to UISystem when it
 * is registered. Subclasses create their controls in Initialise, so control indices follow
 * registration order. Shutdown removes the controls from UISystem. Lookups and the bulk visibility
 * and enable calls act only on this page's own list.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UIPage:LogicController {

public override void Main() {
}

protected Array m_Controls;
public UIPage() {
	m_Controls = new Array();
}

public virtual int ControlCount() {
	return m_Controls.length;
}

public virtual UIControl GetControl(int idx) {
	return (UIControl)m_Controls[idx];
}

/// <summary>
/// Null or empty names return null; otherwise the first control whose name matches wins.
/// </summary>
public virtual UIControl GetControlByName(string name) {
	if (name != null && name.Length > 0) {
		for (var i = 0; i < m_Controls.length; i++) {
			var c = (UIControl)m_Controls[i];
			if (c.GetName() == name) {
				return c;
			}
		}
	}

	return null;
}

protected virtual void RegisterControl(UIControl c) {
	if (c != null) {
		m_Controls.Add(c);
		UISystem.AddControl((UIControl)m_Controls[m_Controls.length - 1]);
	}
	else {
		Debug.LogError("Trying to register null controller");
	}
}

/// <summary>
/// The index counts buttons only: with controls text, button, button and the second button clicked,
/// the result is 1. A result of -1 means no button was clicked.
/// </summary>
public virtual int GetClickedButtonIndex() {
	var buttonIndex = 0;
	for (var i = 0; i < m_Controls.length; i++) {
		var c = (UIControl)m_Controls[i];
		if (c is UIControl_Button) {
			var b = (UIControl_Button)c;
			if (b.Clicked()) {
				return buttonIndex;
			}
			buttonIndex++;
		}
	}
	return -1;
}

public override bool Initialise() {
	return false;	
}

public virtual void Shutdown() {
	for (var i = 0; i < m_Controls.length; i++) {
		UISystem.RemoveControl((UIControl)m_Controls[i]);
	}
}

public virtual void SetControlsVisible(bool v) {
	for (var i = 0; i < m_Controls.length; i++) {
		var c = (UIControl)m_Controls[i];
		c.SetVisible(v);
	}
}

public virtual void SetControlsEnabled(bool e) {
	for (var i = 0; i < m_Controls.length; i++) {
		var c = (UIControl)m_Controls[i];
		c.SetEnabled(e);
	}
}

} // UIPage
