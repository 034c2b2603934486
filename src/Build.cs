/*
 * Derives build and device facts from stored config values and the running platform, and turns
 * them into UI sizing. Game type and the debug, sound, FPS and environment switches all read or
 * write Config integers, so they persist through PlayerPrefs. Free versus full comes from the
 * in-app purchase unlock state. UseHighResHUD picks the base HUD resolution, GetUIScaleFactor
 * divides the real screen size by it, and the Android-only rescale helpers and LoadBestFont apply
 * that factor.
 */
using UnityEngine;

[System.Serializable()]
public class Build
{
	private static int GAME_MVG = 1;
	private static int GAME_MVB = 2;

	public static bool IsMVB()
	{
		// An unset game_type reads as 0, so neither IsMVB nor IsMVG is true until the config
		// stores 1 or 2.
		return Config.GetInt("game_type") == GAME_MVB;
	}

	public static bool IsMVG()
	{
		return Config.GetInt("game_type") == GAME_MVG;
	}

	public static bool IsGlassesBuild()
	{
		return IsMVB();
	}

	public static string GameNameString()
	{
		string ret = null;
		// Any game type other than 2 yields MVG, and a free build appends LITE, e.g. a locked MVB
		// build gives MVBLITE.
		if (IsMVB())
			ret = "MVB";
		else
			ret = "MVG";

		if (IsFreeVersion())
			ret = ret + "LITE";

		return ret;
	}

	public static string GetPlatformString()
	{
		// Every non-Android platform reports ios.
		if (IsAndroidBuild())
			return "android";
		else
			return "ios";
	}

	public static string PlayHavenToken()
	{
		// The key ends with the game name, so each game and each free or full variant reads its
		// own value.
		return Config.GetString("playhaven_token_" + GameNameString());
	}

	public static string PlayHavenSecret()
	{
		return Config.GetString("playhaven_secret_" + GameNameString());
	}

	/* Debug menu */
	public static bool GetDebugMenuEnabled()
	{
		// Either flag set to 1 enables the menu. SetDebugMenuEnabled writes only
		// debug_menu_enabled, so a stored force_debug_menu of 1 keeps the menu on even after it is
		// disabled.
		bool ret = (Config.GetInt("debug_menu_enabled") == 1);
		if (ret == false) // force setting debug menu - useful for Testflight builds
		{
			ret = (Config.GetInt("force_debug_menu") == 1);
		}

		return ret;
	}

	public static void SetDebugMenuEnabled(bool b)
	{
		if (b == false)
		{
			Config.SetInt("debug_menu_enabled", 0);
			Debug.Log("Debug menu disabled");
		}
		else
		{
			Config.SetInt("debug_menu_enabled", 1);
			Debug.Log("Debug menu enabled");
		}

	}

	/* Volume control */
	public static bool GetSoundEnabled()
	{
		// The setting is stored inverted, so an unset key (0) means sound is on.
		return (Config.GetInt("allsounds_disabled") == 0);
	}

	public static void SetSoundEnabled(bool b)
	{
		Config.SetInt("allsounds_disabled", (b == true) ? 0 : 1);
	}

		/* FPS display */
	public static bool GetFPSCounterEnabled()
	{
		return (Config.GetInt("fps_counter_enabled") == 1);
	}

	public static void SetFPSCounterEnabled(bool b)
	{
		Config.SetInt("fps_counter_enabled", (b == true) ? 1 : 0);
	}
	
	/* Environment display */
	public static bool GetEnvironmentsEnabled()
	{
		// This one is also inverted: only a stored 1 disables environments, so the default is
		// enabled.
		return (Config.GetInt("environments_disabled") != 1);
	}

	public static void SetEnvironmentsEnabled(bool b)
	{
		Config.SetInt("environments_disabled", (b == true) ? 0 : 1);
	}

	public static void InitialiseBuild()
	{
		// Cheats start enabled, so a free build would honour them until this runs.
		if (IsFreeVersion())
			Cheats.EnableCheats(false);
		else
			Cheats.EnableCheats(true);

	}
	
	public static bool IsFreeVersion()
	{
		return !InAppPurchaseManager.IsFullGameUnlocked();
	}

	public static Vector2 GetScreenRes()
	{
		// These are the same sizes that GetBaseHUDResolution returns.
		if (UseHighResHUD())
		{
			return new Vector2(768, 1024);
		}
		else
		{
			return new Vector2(320, 480);
		}
	}
	
	public static bool ShouldJumpToBuyCheck()
	{
		// True only for free builds once the level reaches the upsell level.
		return IsFreeVersion() && GirlAttributes.GetLevel() >= LevelChecker.GetUpsellLevel();
	}

	/* This is the factor required to scale pixel co-ordinates for UI
	 * rendering. Used for android, which has a much larger res screen
	 * compared to our pixel size default of 320x480.
	 */
	public static Vector2 GetUIScaleFactor()
	{
		Vector2 res = GetBaseHUDResolution();
		// Example: a 640x960 Android screen fails the high-res test, so the base is 320x480 and
		// the factor is (2, 2).
		return new Vector2(Screen.width / res.x, Screen.height / res.y);
	}

	public static Font LoadBestFont(string name, int size)
	{
		Font ret = null;
		// The size is scaled by the horizontal factor and then clamped to 14..28 to form the
		// resource name. For example, 12 at factor 2 loads name_24, while 16 at factor 2.25 gives
		// 36 and is clamped to name_28.
		if (ShouldRescaleUI())
			size = (int)(size * GetUIScaleFactor().x);

		if (size < 14)
			size = 14;
		if (size > 28)
			size = 28;

		string path = "shared/fonts/" + name + "_" + size;
		ret = (Font)Resources.Load(path, typeof(Font));
		if(ret == null)
		{
			Debug.LogError("Error loading font: " + name);
		}

		return ret;
	}

	public static bool IsAndroidBuild()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	/* Ratio between iphone and provided resolutions. 
	 * This is used for HUD and UI positioning
	 */
	public static bool ShouldRescaleUI()
	{
		return Build.IsAndroidBuild(); // only android performs ui rescaling right now
	}

	public static Rect UIRescaleRect(Rect r)
	{
		Rect ret = r;
		if (ShouldRescaleUI())
		{
			Vector2 scale = GetUIScaleFactor();
			Vector2 res = GetBaseHUDResolution();
			// The rect is first shifted by half the gap between screen and base size, then scaled.
			// Example: on a 640x960 screen with a 320x480 base, x=10 becomes (10 - 160) * 2 =
			// -300.
			ret.x = (r.x - ((Screen.width - res.x) / 2.0f)) * scale.x;
			ret.y = (r.y - ((Screen.height - res.y) / 2.0f)) * scale.y;
			ret.width = r.width * scale.x;
			ret.height = r.height * scale.y;
		}

		return ret;
	}

	public static Vector2 UIRescalePos(Vector2 p)
	{
		Vector2 ret = p;
		if (ShouldRescaleUI())
		{
			Vector2 scale = GetUIScaleFactor();
			Vector2 res = GetBaseHUDResolution();
			ret.x = (ret.x - ((Screen.width - res.x) / 2.0f)) * scale.x;
			ret.y = (ret.y - ((Screen.height - res.y) / 2.0f)) * scale.y;
		}

		return ret;
	}

	public static Vector2 GetBaseHUDResolution()
	{
		if(Build.UseHighResHUD())
			return new Vector2(768, 1024);
		else
			return new Vector2(320, 480);
	}

	public static bool UseHighResHUD()
	{
		// force_hd_ui overrides every device check.
		if (Config.GetInt("force_hd_ui") == 1)
			return true;

		if (!IsAndroidBuild())
			return (SystemInfo.deviceModel == "iPad"); // for ipad native hd ui is enabled

		// Samsung Tab 7inch screen_height == 800 && screen_width == 1280, so we want to
		// rescale it to use low-resolution menus
		if (Screen.height >= 1024 && Screen.width >= 768)
			return true;
		else
			return false;
	}
	
	public static bool IsMacBuild()
	{	
		return false;
	}
}
