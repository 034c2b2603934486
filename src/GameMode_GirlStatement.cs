/*
 * Starts a turn by choosing and speaking a dialogue entry. It counts the turn, picks a
 * Returned-mood line once after a return or otherwise a line for the current mood, and updates
 * achievements. Update then goes to the buy check, to activity selection when there is no line, or
 * to PlayerEmote once the speech ends.
 */
using System;


[Serializable]
public class GameMode_GirlStatement : GameLogicMode {
	public GameMode_GirlStatement() {}
	
	public override void Begin(int PrevMode) {
		
		// When a buy check is due, no turn is counted and no line is chosen, and Update then
		// switches to GetFullVersion.
		if (Build.ShouldJumpToBuyCheck())
		{
			base.Begin(PrevMode);
			return;
		}
		
		GirlAttributes.SetInt("TotalTurns", GirlAttributes.GetInt("TotalTurns") + 1);
		Stats.AddDayDated();
		DialogueSheet.Instance().UpdateRenewTurns();
		
		DialogueEntry entry = null;
		// A Returned line is used once after a return unless the mood is still Intro. JustReturned
		// is cleared so later turns pick normally.
		if (!MotorTasks.JustReturned || ((GirlAttributes.GetMood() == MoodTypes.Intro)))
		{		
			// Select next statement
			entry = DialogueSheet.Instance().GetEntryWithParameters(
                GirlAttributes.GetMood(),
				GirlAttributes.GetDialogueTypeMask(),
				GirlAttributes.GetLevel(),
				false
			);
		} else
		{
			entry = DialogueSheet.Instance().GetEntryWithParameters(MoodTypes.Returned, GirlAttributes.GetDialogueTypeMask(), GirlAttributes.GetLevel(), true);
			MotorTasks.JustReturned = false;
		}
		
		if (entry != null)
		{
			// Gives the chosen entry 5 renew turns.
			entry.RenewTurns = 5;
		
            UITasks.TalkBubble	= entry.Statement;
			MotorTasks.Speak = entry.Statement;
			MotorTasks.LastGirlStatement = entry;
		}
		else
		{
			// With no entry, Speak is emptied and LastGirlStatement is nulled, so Update goes
			// straight on to activity selection.
			UITasks.TalkBubble = null;
			MotorTasks.Speak = String.Empty;	
			MotorTasks.LastGirlStatement = null;
		}

		Achievements.Update();
		base.Begin(PrevMode);
	}
	
	public override void Update() {
		if (Build.ShouldJumpToBuyCheck())
			SetLogicMode(GameModes.GetFullVersion);	
		else if (MotorTasks.LastGirlStatement == null)
			SetLogicMode(GameModes.ActivitySelect);
		else if (MotorTasks.Speak.Length == 0)
			SetLogicMode(GameModes.PlayerEmote);
	}
	
	public virtual void Main() {}
}
