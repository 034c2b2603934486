/*
 * When the build enables the counter, draws a smoothed frames-per-second figure from a running
 * average of frame time kept in a static field.
 */
using System;
using UnityEngine;

[Serializable()]
public 
class FPSCount
{
	private static float averageDelta;
	
   	public static void DoGUI ()
	{
  		if (Build.GetFPSCounterEnabled())
  		{
	     	// Framerate
		    averageDelta+= (Time.deltaTime - averageDelta) * 0.05f;
	        // Each frame moves the average 5% toward the latest delta. An average of 0.02 s shows
	        // 50.
	        float fps = 1/averageDelta;
			MYGUI.Label (new RelRect (10+120,10+430, 100, 30).GetRect(),""+fps);
		}
   	}
}
