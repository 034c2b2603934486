/*
 * Draws the level-up text while the game logic is in the LevelUp mode, and does nothing in any
 * other mode. Below level 20 it lists up to five activities available at the current level. At
 * level 20 it shows a closing message, whose wording depends on Build.IsMVB(). All text goes
 * through MYGUI.Label at fixed RelRect positions.
 */
using UnityEngine;

[System.Serializable]
public class LevelUpHud {

/// <summary>
/// Reads and writes GUI.skin, so it belongs in an OnGUI pass each frame.
/// </summary>
public static void DoGUI() {
	if (GameLogicController.CurrentModeIdS() == GameModes.LevelUp) {
		var activities = ActivitySheet.Instance().ListAvailableForLevel(GirlAttributes.GetLevel());
		if (GirlAttributes.GetLevel() != 20) {
			var message = string.Empty;
			// With no unlocked activities the message stays empty, and an empty label is still
			// drawn.
			if (activities.length > 0) {
				message += "You have unlocked:\n";
				// Shows at most the first five entries; for example, eight available activities
				// show only indices 0 to 4.
				for (var i = 0; i < activities.length && i < 5; i++) {
					var actDef = (ActivityDef)activities[i];
					message += "- " + actDef.Title + "\n";
				}
			}
			// Only this branch passes its rect through Build.UIRescaleRect.
			var r = new RelRect(50, 300, 300, 100).GetRect ();
			r = Build.UIRescaleRect (r);
			MYGUI.Label(r, message);
		}
		else {
			var message = string.Empty;
			if (Build.IsMVB()) {
				message += "Spectacular! You've won his heart over and achieved\n";
				message += "the highest level and ranking in the game. From this\n";
				message += "day forth, let it be known around the world that you\n";
				message += "are a master of the art of love, a modern day Sophia\n";
				message += "Loren, a female Justin Bieber.";
				message += "You have tamed the beast with your just your smile,\n";
				message += "and a hint of cleavage.\n";
				message += "Now, you must make the difficult decision of\n";
				message += "staying with him, or casting his love aside in\n";
				message += "pursuit of another. The choice is yours.\n";
			}
			else {
				message += "You've won her over and achieved the highest \n";
				message += "level and ranking in the game. From this day forth,";
				message += "let it be known that you are the sultan of \n";
				message += "seduction, A real life Casanova, a male Megan Fox.\n";
				message += "Why you have more raw animal magnetism than a\n";
				message += "Spanish bull matador dipped in Red paint and\n";
				message += "scented with cow pheromones during mating\n";
				message += "season. You  must now make the difficult\n";
				message += "decision of staying with your new found love\n";
				message += "bunny, or casting her aside in favor of sharing\n";
				message += "your manly prowess with the multitudes of others\n";
				message += "waiting.";
			}
			// GUI.skin is shared by every label, so the old alignment is saved and put back after
			// drawing; otherwise later labels would stay centred.
			var alignment = GUI.skin.label.alignment;
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			MYGUI.Label (new RelRect(15, 247, 300, 300).GetRect(), message);
			GUI.skin.label.alignment = alignment;
		}
	}
}

} // LevelUpHud
