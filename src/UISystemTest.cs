/*
 * Exercises the UI system. Start initialises it, the first Update adds three factory-created stats
 * controls, and every Update then drives UISystem. Disabling shuts the system down and clears the
 * flag, so the stats controls are added again on the next Update.
 */
using UnityEngine;

[System.Serializable()]
public class UISystemTest : MonoBehaviour
{
	UIControl_TextButton TestButton;
	UIControl_Button TestButton1;
	
	bool m_Initialised = false;
	
	/// <summary>
	/// Adds fixed test quads: one at the origin, one 320x480 at (100,100), and one covering the
	/// screen beyond that. It then adds 47 small quads built through RelRect that sample the
	/// 0.1..0.2 UV square.
	/// </summary>
	public virtual void TestMe ()
	{
		UIControl tempCon = new UIControl();
		tempCon.SetDimensions(new Rect(0,0,100,100));
		tempCon.SetUVMin(new Vector2(0,0));
		tempCon.SetUVMax(new Vector2(1,1));
		UISystem.AddControl(tempCon);
			
		tempCon = new UIControl();
		tempCon.SetDimensions(new Rect(100,100,320,480));
		tempCon.SetUVMin(new Vector2(0,0));
		tempCon.SetUVMax(new Vector2(1,1));
		UISystem.AddControl(tempCon);
		
		tempCon = new UIControl();
		// Width and height are the screen size minus 420 and 580; for example, a 768x1024 screen
		// gives 348x444.
		tempCon.SetDimensions(new Rect(320 + 100, 480 + 100, Screen.width - 320 - 100, Screen.height - 480 - 100));
		tempCon.SetUVMin(new Vector2(0,0));
		tempCon.SetUVMax(new Vector2(1,1));
		UISystem.AddControl(tempCon);
		
		for(int i=0;i<47;++i)
		{
			tempCon = new UIControl();
			tempCon.SetDimensions(new RelRect(6 * i, i * 10, 10, 10).GetRect());
			tempCon.SetUVMin(new Vector2(0.1f, 0.1f));
			tempCon.SetUVMax(new Vector2(0.2f, 0.2f));
			UISystem.AddControl(tempCon);
		}
	}
			
	public virtual void Start()
	{		
		UISystem.Initialise();
	}
	
	public virtual void Update()
	{
		if(TestButton != null)
		{
			if(TestButton.Clicked())
			{
				Debug.Log(TestButton.GetText());
			}
		}		
		
		if(!m_Initialised)
		{
			// for initialisation, we are creating elements on the first
			// update tick
			
			UISystem.AddControl(UIControlFactory.Instance().CreateControl("Stats_Background"));
			UISystem.AddControl(UIControlFactory.Instance().CreateControl("Stats_ButtonReturn"));
			UISystem.AddControl(UIControlFactory.Instance().CreateControl("Stats_Text"));
			
			m_Initialised = true;
		}
		
		UISystem.Update();
	}
	
	public virtual void OnDisable()
	{
		// Clearing the flag makes the next Update re-add the stats controls.
		UISystem.Shutdown();
		m_Initialised = false;
	}
}
