using System;

// HudSystem handles updating, building and rendering of all hud elements via Unity's OnGui calls

[System.Serializable]
public class HudSystem
{
	public HudSystem ()
	{
	}

	/// <summary>
	/// Must be called from an OnGUI callback. The level-up hud is drawn after the dialog, so it
	/// appears on top; the message log comes last.
	/// </summary>
	public static void DoGUI()
	{
		TextDialog.DoGUI();
		LevelUpHud.DoGUI();
		MessageLog.DoGUI();
	}
}
