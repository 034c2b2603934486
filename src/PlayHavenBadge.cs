/*
 * On non-Android builds, opens a PlayHaven session in Awake and requests metadata for the
 * "more_games" placement. The reply's "notification" node is kept, and OnGUI draws it as a badge
 * label when its type is "badge". Pressing the more-apps button hides the badge through a static
 * flag that stays false, and sends a content request that is throttled by a frame counter.
 */
using System;
using LitJson;
using UnityEngine;

[System.Serializable]
public class PlayHavenBadge : MonoBehaviour
{
	/// <summary>
	/// Static, so once the button is pressed, every PlayHavenBadge instance stops drawing the
	/// badge.
	/// </summary>
	public static bool s_ShowBadge = true;
	private string Placement = "more_games";
	public GUIStyle mGUIStyle;
	/// <summary>
	/// Starts at 10, so the first press sends a request at once; after that a request needs more
	/// than 10 GUI calls since the last one.
	/// </summary>
	public int FramesSinceLastInvoked = 10;
	
	/// <summary>
	/// Holds the "notification" node of the metadata reply, or null if none was received, lookup
	/// failed, or Clear was called.
	/// </summary>
	protected JsonData mResponseData;
	public virtual void Awake()
	{
		if (!Build.IsAndroidBuild())
		{
	  		PlayHaven.OpenRequest openRequest = new PlayHaven.OpenRequest(Build.PlayHavenToken(), Build.PlayHavenSecret() );
	    	openRequest.Send();
	
	    	// Request a content unit for a placement
	    	PlayHaven.MetadataRequest request = new PlayHaven.MetadataRequest(Build.PlayHavenToken(), Build.PlayHavenSecret(), Placement);
	    	request.OnSuccess += HandleSuccess;
	    	request.Send();
		}
	}
	
	
	public virtual void HandleSuccess(JsonData responseData)
	{
	    Debug.Log("HandleSuccess called: " + responseData);
		try
		{
			// If the reply lacks the key or cannot be indexed, the exception is caught and the
			// stored data becomes null, so no badge appears.
			mResponseData = responseData["notification"];
		}
		catch (Exception ex)
		{
			Debug.Log(ex);
			mResponseData = null;
		}
	}
	
	public virtual void Clear()
	{
		mResponseData = null;
	}
	
	public virtual void OnGUI()
	{
		if (Build.IsAndroidBuild())
			return;
		
		FramesSinceLastInvoked++;
		if ( MainScreenController.GetMoreAppsButtonPressed())
		{
			s_ShowBadge = false;
			// For example, if the button is pressed on consecutive GUI calls, only one request is
			// sent until 11 more calls have passed.
			if (FramesSinceLastInvoked > 10)
			{
				Debug.Log(":::::::::::::::::::Playhaven:::::::::::::: Requesting content");
				Debug.Log(":::::::::::::::::::Playhaven:::::::::::::: Requesting content");
				PlayHaven.ContentRequest contentRequest = new PlayHaven.ContentRequest(Build.PlayHavenToken(), Build.PlayHavenSecret(), Placement);
    			contentRequest.Send(true);
				FramesSinceLastInvoked = 0;
				// Returning right after sending means no badge is drawn on that call.
				return;
			}
		}
		
		if (!s_ShowBadge || !MainScreenController.GetMoreAppsButtonVisible())
			return;
		
		if (mResponseData != null)
		{
			string type = null;
			try
			{
				type = PlayHavenManager.GetJSonString(mResponseData, "type");
			}
			catch (Exception ex)
			{
				Debug.Log(ex);
				type = null;
			}
			// Only a "badge" type is drawn; a failed lookup gives null and nothing is drawn.
			if (type == "badge")
			{
	      		string badgeText = null;
				try
				{
					badgeText = PlayHavenManager.GetJSonString(mResponseData, "value");
				}
				catch (Exception ex)
				{
					Debug.Log(ex);
					badgeText = null;
				}
				if (badgeText != null)
				{
					// The width is the text's measured width plus 8 pixels, with a floor of 35. A
					// 20-pixel text gives 28, which is raised to 35, and a 40-pixel text gives 48.
					float badgeWidth = mGUIStyle.CalcSize(new GUIContent(badgeText)).x + 8;
					if (badgeWidth < 35)
						badgeWidth = 35;
					
		    		GUI.depth = 1;
		      		int x;
		      		int y;
		      		// The x position is 210 in both layouts, and only the height changes: 495 in
		      		// high-res and 425 otherwise.
		      		if (Build.UseHighResHUD())
		      		{
						x = 210;
						y = 495;
		      		}
		      		else
		      		{
						x = 210;
						y = 425;
		      		}
		      		GUI.Label(new RelRect(x, y, (int) badgeWidth, 35).GetRect(), badgeText, mGUIStyle);
				}
	    	}
		}
	}
}
