// Stand-in for the app-store billing plugin (InAppPurchaseManager). The store always answers
// unpaid: a purchase is declined and the game stays the free version. Only a test's own call to
// UnlockForTest sets the full game unlocked.
public class InAppPurchaseManager
{
	static bool s_Unlocked;

	public static bool IsFullGameUnlocked() { return s_Unlocked; }
	public static void BuyUnlockFullGame() { EngineHost.Host.Out("[store] purchase of the full game declined (not paid)"); }
	public static void LockFullGame() { s_Unlocked = false; }
	public static void Update() { }
	public static void UnlockForTest() { s_Unlocked = true; }
}
