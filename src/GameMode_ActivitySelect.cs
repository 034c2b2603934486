/*
 * Shows the activities menu and acts on the player's choice, read in OnGUI. Choosing Speak returns
 * to GirlStatement. An affordable activity is recorded, and its Special tag may set a flag,
 * re-tint the character or divert to Plead. Activities with a cutscene image load the cutscene
 * scene, and all others go to ActivityFeedback. End hides the menu and clears the selection.
 */
using System;
using UnityEngine;


[Serializable]
public class GameMode_ActivitySelect : GameLogicMode {
	public GameMode_ActivitySelect() {}
	
	public override void Begin(int PreviousMode) {
		base.Begin(PreviousMode);
		UITasks.ActivitiesMenu = true;
	}
	
	public override void Update() {
		base.Update();
		
		if (GameTasks.DoBreakup) {
			SetLogicMode(GameModes.Breakup);
		}
	}
	
	public override void OnGUI() {
		if (UITasks.SpeakSelected)
		{
			UITasks.SpeakSelected = false;
			SetLogicMode(GameModes.GirlStatement);
		} else
		{
			ActivityDef activity = UITasks.SelectedActivity;
			if (activity != null) {
				
				// The money left after the change must not go below zero. For example, 50 with a
				// change of -80 gives -30, so the choice is refused.
				int moneyUpdate = PlayerAttributes.GetMoney() + activity.MoneyChange;
				if (moneyUpdate >= 0) {
					MotorTasks.SetSelectedActivityIndex(activity.Index);
					
					if (activity.Special == "langerie")
						MotorTasks.UseLingerie = true;
					
					if (activity.Special == "Breakup") {
						Stats.Increment(activity.StatsId);
						MotorTasks.LastStatsId = activity.StatsId;
						SetLogicMode(GameModes.Plead);
						return;
					}

					if (activity.Special == "zvirus")
					{
						GirlAttributes.SetUseZVirus(true);
						// Tinting is redone immediately so the character reflects the changed
						// flag.
						GameController.GetCharacter().DoTinting();
					}
						
					if (activity.Special == "antidote")
					{
						GirlAttributes.SetUseZVirus(false);
						GameController.GetCharacter().DoTinting();
					}
						
					if (activity.Special == "hauntedgo")
						Environment.UseHauntedHouse = true;

					if ((activity.CutsceneImage != null) && (activity.CutsceneImage.Length > 0)) {
						
						// The cutscene text is picked by the sign of the score change computed
						// now, so a change of zero selects the negative text.
						if (activity.ComputeScoreChange(GirlAttributes.GetDialogueTypeIndex()) > 0)
							MotorTasks.CutsceneText = activity.CutscenePosText;
						else
							MotorTasks.CutsceneText = activity.CutsceneNegText;
							
						MotorTasks.CutsceneText = StringProcessor.ProcessString(MotorTasks.CutsceneText);
						MotorTasks.CutsceneImageName = activity.CutsceneImage;
						LoaderBackgroundImage.SetUseSpecificNextTime();
						Loader.DoLoad(Loader.SCENE_CUTSCENE);
					} else {
						SetLogicMode(GameModes.ActivityFeedback);
					}
				}
				else // You ain't got the money.. 
					Debug.Log("You need more cash...");
			}
		}
	}
	
	public override	void End	(int NextMode) {
		UITasks.ActivitiesMenu = false;
		UITasks.SelectedActivity = null;
		base.End(NextMode);
	}
	
	public virtual void Main() {}
}
