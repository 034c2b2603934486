/*
 * Each Update requests the main menu through the loader's two-argument DoLoad; when disabled in a
 * free build it creates the iAd banner view.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BootParseFilesController : MonoBehaviour
{
	public BootParseFilesController()
	{
	}
	
	/* unity event functions */
	
	public void Update ()
	{
		Loader.DoLoad(Loader.SCENE_MAINMENU, false);
	}
	
	public void OnDisable ()
	{
		if ( Build.IsFreeVersion() )
		{
			// create iad adview
			OBJCPlugin.iAd_CreateBannerView();
		}
	}
}
