/*
 * Holds a list of pages and forwards Initialise, Update and Shutdown to each page in the order it
 * was added. Shutdown also empties the list, so pages must be added again before another
 * Initialise.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UIPageManager {

public Array m_Pages;
public UIPageManager() {
	m_Pages = new Array();
}

public virtual void AddPage(UIPage p) {
	m_Pages.Add(p);
}

public virtual void Initialise() {
	for (var i = 0; i < m_Pages.length; i++) {
		var p = (UIPage)m_Pages[i];
		p.Initialise();
	}
}

public virtual void Shutdown() {
	for (var i = 0; i < m_Pages.length; i++) {
		var p = (UIPage)m_Pages[i];
		p.Shutdown();
	}
	m_Pages.Clear();
}

public virtual void Update() {
	for (var i = 0; i < m_Pages.length; i++) {
		var p = (UIPage)m_Pages[i];
		p.Update();
	}
}

public virtual void Main() {
}

} // UIPageManager
