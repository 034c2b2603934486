/*
 * Asks the player to get the full version. Begin picks a prompt, shows it in the talk bubble and
 * speaks it. Update moves to the feedback mode once the speech has emptied Speak.
 */
using System;
using UnityEngine;


[Serializable]
public class GameMode_GetFullVersion : GameLogicMode {
	
	public GameMode_GetFullVersion() {}
	
	/// <summary>
	/// Collects config strings "lite_buyme_text_0", "_1" and so on until the first missing or empty
	/// key, then picks one at random. For example, with keys 0 and 1 set, Range(0, 2) returns index
	/// 0 or 1. If none are set, it falls back to the fixed text.
	/// </summary>
	public virtual string SelectRandomBuyMeText() {
		UnityScript.Lang.Array m = new UnityScript.Lang.Array();
		int i = 0;
		while (true) {
			String TextString = "lite_buyme_text_" + i;
			String s = Config.GetString(TextString);
			if ((s != null) && (s.Length > 0))
				m.Add(s);
			else
				break;
			i++;
		}
		
		if (m.length > 0)
			return((string)(m[UnityEngine.Random.Range(0, m.length)]));
		
		return "<PlayerName> Would you like to get the full version of the game and check out all I have to offer you?";
	}

	public override void Begin(int PrevMode) {
		String s = SelectRandomBuyMeText();
		UITasks.TalkBubble	= s;
		MotorTasks.Speak = s;
		base.Begin(PrevMode);
	}
	
	public override void Update() {
		if (MotorTasks.Speak.Length == 0)
			SetLogicMode(GameModes.GetFullFeedback);
	}
	
	public virtual void Main() {}
}
