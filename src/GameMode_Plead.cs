/*
 * Has the girl speak a plead line, then shows the plead UI until it names the next game mode.
 */
using System;
using UnityEngine;

[Serializable]
public class GameMode_Plead : GameLogicMode
{
	public GameMode_Plead() //Constructor
	{
	}
	
	public virtual string SelectPleadText()
	{
		// The entry is stored even when null, so LastGirlStatement is cleared if no line matches,
		// and fixed text is used instead.
		DialogueEntry entry = DialogueSheet.Instance().GetEntryWithParameters(MoodTypes.Plead, GirlAttributes.GetDialogueTypeMask(), GirlAttributes.GetLevel(), true);
		MotorTasks.LastGirlStatement = entry;
		if (entry == null)
		{
			Debug.LogError("Error: couldn't find breakup dialog line.");
			return "Please don't break up with me!";
		}
		return entry.Statement;
	}
	
	public override void Begin(int PrevMode)
	{
		String s = SelectPleadText();
		UITasks.TalkBubble = s;
		MotorTasks.Speak = s;
		UITasks.PleadNextGameMode = -1;
		GirlAttributes.SetBadMood();
		base.Begin(PrevMode);
	}
	
	public override void Update()
	{
		// Waits until Speak is empty; -1 in PleadNextGameMode means the UI has not chosen yet.
		if (MotorTasks.Speak.Length == 0)
		{
			UITasks.Plead = true;
			if (UITasks.PleadNextGameMode != -1)
			{
				SetLogicMode(UITasks.PleadNextGameMode);
			}
		}
	}
	
	public override void End(int NextMode)
	{
		UITasks.Plead = false;
		// LastStatsId survives only a move into Breakup.
		if (NextMode != GameModes.Breakup) MotorTasks.LastStatsId = null;
		UITasks.PleadNextGameMode = -1;
		UITasks.TalkBubble = null;
	}
	
	public virtual void Main()
	{
	}
}
