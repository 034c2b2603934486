/*
 * Central scene switch. DoLoad stores the target scene and the loading-screen choice in static
 * fields and may detour through the ads scene. _DoLoad then goes to the loader scene, which reads
 * NextLevel, or straight to the target.
 */
using System;
using UnityEngine;

[Serializable]
public class Loader {
	//Scenes:
	public static int SCENE_BOOT = 0;
	public static int SCENE_LOADER = 1;
	public static int SCENE_MATCHMAKING = 2;
	public static int SCENE_CHARACTERGENERATION = 3;
	public static int SCENE_GAME = 4;
	public static int SCENE_CHARACTEREDITOR = 5;
	public static int SCENE_CUTSCENE = 6;
	public static int SCENE_UISYSTEMTEST = 7;
	public static int SCENE_HELP = 8;
	public static int SCENE_STATS = 9;
	public static int SCENE_BUYMEMOREINFO = 10;
	public static int SCENE_BOOTPARSEFILES = 11;
	public static int SCENE_MAINMENU = 12;
	public static int SCENE_ACHIEVEMENTS = 13;
	public static int SCENE_DEBUG = 14;
	public static int SCENE_DIALOGDEBUGGER = 15;
	public static int SCENE_ADS = 16;
	
	public static int NextLevel = SCENE_MATCHMAKING;
	
	/// <summary>
	/// Defaults to going through the loading screen.
	/// </summary>
	public static void DoLoad(int nextLevel){
		DoLoad(nextLevel, true);
	}
	
	public static void DoLoad(int nextLevel, bool useLoadingScreen){
		NextLevel = nextLevel;
		UseLoadingScreen = useLoadingScreen;
		// Ads are only shown for loads that use the loading screen; ResumeLoading later continues
		// with the stored values.
		if (useLoadingScreen && AdsController.AllowAds(nextLevel)) {
			Application.LoadLevel(SCENE_ADS);
		} else {
			_DoLoad(nextLevel, useLoadingScreen);
		}
	}
	
	public static void ResumeLoading(){
		_DoLoad(NextLevel, UseLoadingScreen);
	}
	
	public static void _DoLoad(int nextLevel, bool useLoadingScreen){
		NextLevel = nextLevel;
		UseLoadingScreen = useLoadingScreen;
		// Frees assets that are no longer referenced before switching scenes.
		Resources.UnloadUnusedAssets();
		if (useLoadingScreen) {
			Application.LoadLevel(SCENE_LOADER);
		} else {
			Application.LoadLevel(nextLevel);
		}
	}
	
	public static bool UseLoadingScreen;
}
