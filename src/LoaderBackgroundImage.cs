/*
 * Chooses the loading-screen texture name for the inherited loader. The first call yields the
 * shared ad background. Later calls use the current dialogue type's image once after
 * SetUseSpecificNextTime, and a random image otherwise.
 */
using System;
using UnityEngine;

[Serializable()]
public
class LoaderBackgroundImage : BackGroundImage
{
	public static bool s_UseSpecificNextTime = false;

	public static bool s_FirstCall = true;
	
	public static void SetUseSpecificNextTime()
	{
		s_UseSpecificNextTime = true;
	}
	
	public 
	override
	string SolveTextureName()
	{
		string textureName = "specific/textures/loading_screen/loading_";
		
		if (s_UseSpecificNextTime)
		{
			textureName = textureName + GirlAttributes.GetDialogueTypeIndex();
			// The flag is one-shot and is cleared so that the next call goes back to random.
			s_UseSpecificNextTime = false;
		}
		else
		{
			// Integer Random.Range excludes its upper bound, so the index runs from 1 to
			// Index_Count-1.
			int index = UnityEngine.Random.Range(1, DialogueType.Index_Count);
			
			if (GirlAttributes.CanResumeGame())
			{
				// When a game can be resumed, redraws until the index differs from the current
				// dialogue type.
				while (index == GirlAttributes.GetDialogueTypeIndex())
				{
					index = UnityEngine.Random.Range(1, DialogueType.Index_Count);
				}
			}
			
			textureName = textureName + index;
		}
		
		// Applied after the choice above, so a pending specific request is still consumed on the
		// first call.
		if(s_FirstCall)
		{
			s_FirstCall = false;
			textureName = "shared/textures/ads/WetBackground";
		}
		
		return textureName;
	}
}
