/*
 * Lets the player answer the last girl statement with an emote; that emote's feedback score
 * changes the girl's attributes, then leads either to breakup or to a reaction animation and the
 * feedback mode.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GameMode_PlayerEmote : GameLogicMode
{
	public GameMode_PlayerEmote() //Constructor
	{
	}
	
	public override void Begin(int PreviousMode)
	{
		UITasks.SelectEmote = true;
		// -1 means no choice yet; Update does nothing until the UI writes an index of 0 or more.
		UITasks.SelectedEmote = -1;
	}
	
	public override void Update()
	{
		if (UITasks.SelectedEmote >= 0)
		{
			if (MotorTasks.LastGirlStatement != null && MotorTasks.LastGirlStatement.EmoteFeedbacks != null)
			{
				// The chosen emote indexes the statement's EmoteFeedbacks, whose entries must be
				// boxed ints.
				int score = RuntimeServices.UnboxInt32(MotorTasks.LastGirlStatement.EmoteFeedbacks[UITasks.SelectedEmote]);
				GirlAttributes.ProcessScoreChange(score);
				// DoBreakup is read after the score is processed, and the breakup branch skips the
				// reaction entirely.
				if (GameTasks.DoBreakup)
				{
					SetLogicMode(GameModes.Breakup);
				}
				else
				{
					GirlAttributes.SetInt("DoneGreeting", 1);
					MotorTasks.ScoreChange = score;
					MotorTasks.DoReact = true;
					// The score's sign picks the animation: e.g. 3 gives positive, -2 negative, 0
					// neutral.
					if (score > 0)
					{
						MotorTasks.ReactAnimation = MotorTasks.LastGirlStatement.ReactAnim_Positive;
					}
					else if (score < 0)
					{
						MotorTasks.ReactAnimation = MotorTasks.LastGirlStatement.ReactAnim_Negative;
					}
					else
					{
						MotorTasks.ReactAnimation = MotorTasks.LastGirlStatement.ReactAnim_Neutral;
					}
					SetLogicMode(GameModes.EmoteFeedback);
				}
			}
			else
			{
				Debug.LogError("MotorTasks.LastGirlStatement != null && MotorTasks.LastGirlStatement.EmoteFeedbacks != null is invalid.");
			}
		}
	}
	
	public override void End(int NextMode)
	{
		// Cleared on exit so the next entry starts without a stale selection or bubble.
		UITasks.SelectedEmote = -1;
		UITasks.SelectEmote = false;
		UITasks.TalkBubble = null;
	}
	
	public virtual void Main()
	{
	}
}
