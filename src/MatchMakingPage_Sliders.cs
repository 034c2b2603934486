/*
 * Adds a list of Slider objects to a wizard page. OnGUI draws each slider after the page
 * background, and Update lets each slider read touches and store the touched choice.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MatchMakingPage_Sliders : MatchMakingPageBase
{
	protected ArrayList m_Sliders = new ArrayList();
	
	protected virtual void Add( Slider s)
	{
		m_Sliders.Add( s);
	}
	
	public override void OnGUI()
	{
		// The background is drawn first so that the slider textures appear on top of it.
		base.OnGUI();
		
		for( int i = 0; i < m_Sliders.Count; ++i)
		{
			Slider slider = (Slider) m_Sliders[ i];
			slider.OnGUI();
		}			
	}
	
	public override void Update()
	{
		for( int i = 0; i < m_Sliders.Count; ++i)
		{
			Slider slider = (Slider) m_Sliders[ i];
			slider.Update();
		}
	}
}
