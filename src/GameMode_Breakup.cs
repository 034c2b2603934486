/*
 * Speaks a breakup line, resets the girl's attributes, then loads the main menu after 11.5
 * seconds.
 */
using System;
using UnityEngine;


[Serializable]
public class GameMode_Breakup : GameLogicMode {
	public float m_Timer;	
	public GameMode_Breakup() {}
	
	public override void Begin(int previousMode) {
		m_Timer = 11.5f;
		// Select a break up statement
		DialogueEntry entry = DialogueSheet.Instance().GetEntryWithParameters(MoodTypes.Breakup, GirlAttributes.GetDialogueTypeMask(), GirlAttributes.GetLevel(), true);
		if (entry != null) {
			UITasks.TalkBubble = entry.Statement;
			MotorTasks.Speak = entry.Statement;
			MotorTasks.LastGirlStatement = entry;
		}
		// The reset comes after the line is chosen, because the choice uses the current mask and
		// level.
		GirlAttributes.Reset();
	}
	
	public override void Update() {
		m_Timer-=Time.deltaTime;
		if (!(m_Timer > 0))
        	Loader.DoLoad(Loader.SCENE_MAINMENU);
	}
	
	public virtual void Main() {}
}
