// Stand-in for the iOS native plugin (OBJCPlugin): the iAd banner view is created, shown and
// hidden with a printed line, and no music of the device's own is playing.
public class OBJCPlugin
{
	static bool s_Created, s_Shown;

	public static bool IsMusicPlaying() { return false; }
	public static void iAd_CreateBannerView() { s_Created = true; EngineHost.Host.Out("[ad] iAd banner view created"); }
	public static bool iAd_CanShowAd() { return s_Created && !s_Shown; }
	public static void iAd_ShowAd() { s_Shown = true; EngineHost.Host.Out("[ad] iAd banner shown"); }
	public static bool iAd_CanHideAd() { return s_Shown; }
	public static void iAd_HideAd() { s_Shown = false; EngineHost.Host.Out("[ad] iAd banner hidden"); }
}
