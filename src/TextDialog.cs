/*
 * While UITasks.TextToAccept holds text, shows it with a Continue button. Clicking the button
 * clears the text, which hides the dialog from the next GUI pass.
 */
using System;
using UnityEngine;

[Serializable()]
public 
class TextDialog
{
	public static void DoGUI()
	{
		if (UITasks.TextToAccept != null)
		{
			MYGUI.Label(new RelRect(30,80,260,450).GetRect(),UITasks.TextToAccept);
			
			int y = 390;
			// Under the high-res HUD the button sits lower, at 600 instead of 390.
			if (Build.UseHighResHUD()) y = 600;
			if (GUI.Button(new RelRect(110,y,100,30).GetRect(),"Continue"))
			{
				UITasks.TextToAccept = null;
			}
		}
	}
}
