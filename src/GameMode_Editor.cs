/*
 * A starting mode that hands over to ActivityFeedback on its first Update.
 */
using System;

[Serializable]
public class GameMode_Editor : GameLogicMode {
	public GameMode_Editor() {}
	
	public override void Update() {
		SetLogicMode(GameModes.ActivityFeedback);
	}
	
	public virtual void Main() {}	
}
