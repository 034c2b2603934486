/*
 * Tests of the main menu and the screens it leads to. Each test builds a prefs file from
 * tab-separated type, key and value lines and runs a command script through PlayerRun, starting
 * after a short boot wait. It then checks the output markers ([screen], [url], [store], [scene],
 * [quit]) and the contents of the saved prefs file. The purchase state is static, so the test that
 * unlocks it relocks it in a finally block.
 */
using System.IO;
using Xunit;

// The main menu and the screens it leads to (coordinates from Resources/specific/data/Controls.txt).
public class MenuTests
{
	/// <summary>
	/// Put before every script so the menu has loaded before the first input.
	/// </summary>
	const string Boot = "wait 40";

	[Fact]
	public void ReviewPromptComesOnThe11thVisitAndReviewNeverAsksAgain()
	{
		// With the counter saved at 10, this boot is the 11th visit.
		string prefs = PlayerRun.NewPrefs("int\tVAR_TimesVisitedMainMenu\t10");
		string output = PlayerRun.Run(prefs, Boot, "screen", "click 90 350", "click 160 294", "screen");
		Assert.Contains("\"Review\"", output);
		Assert.Contains("[url] https://example.com/review", output);
		Assert.Contains("[url] https://example.com/tell-a-friend", output);
		// After the later screen, the prompt is gone.
		Assert.DoesNotContain("\"Review\"", PlayerRun.After(output, "[screen]"));
		Assert.Contains("int\tStats_PeopleTold\t1", File.ReadAllText(prefs));
		Assert.Contains("int\tRecommendedGame\t1", File.ReadAllText(prefs));
	}

	[Fact]
	public void LaterHidesTheReviewPrompt()
	{
		string output = PlayerRun.Run(PlayerRun.NewPrefs("int\tVAR_TimesVisitedMainMenu\t21"), Boot, "click 230 350", "screen");
		Assert.Contains("\"Match Making\"", PlayerRun.After(output, "[screen]"));
		Assert.DoesNotContain("[url]", output);
	}

	[Fact]
	public void RaisedGameVersionClearsTheSavedPartnerAndEscapeQuits()
	{
		// The saved version 0 is what makes the boot clear the saved partner, whose name must then
		// vanish from the file.
		string prefs = PlayerRun.NewPrefs("string\tGD_Name\tAnna", "int\tCurrentGameVersion\t0");
		string output = PlayerRun.Run(prefs, Boot, "key Escape", "wait 5");
		Assert.EndsWith("[quit]\n", output);
		Assert.DoesNotContain("Anna", File.ReadAllText(prefs));
	}

	[Fact]
	public void UnlockAndLiteAskTheStoreWhichDeclinesAndTheGameStaysLite()
	{
		string output = PlayerRun.Run(PlayerRun.NewPrefs(), Boot, "click 160 218", "click 160 256", "screen");
		// One decline for each of the two clicks, counted by splitting on the marker.
		Assert.Equal(2, output.Split("[store] purchase of the full game declined").Length - 1);
		Assert.Contains("\"Unlock Full Game\"", PlayerRun.After(output, "[screen]"));
		Assert.False(InAppPurchaseManager.IsFullGameUnlocked());
	}

	[Fact]
	public void HelpHasFivePagesWithNextStoppingAtTheEndAndReturnGoesBack()
	{
		string output = PlayerRun.Run(PlayerRun.NewPrefs(), Boot, "click 160 142", "wait 15", "click 55 456", "press 160 300", "move 265 456", "release", "wait 2", "screen",
			"click 265 456", "click 265 456", "click 265 456", "click 265 456", "click 265 456", "screen", "click 160 456", "wait 15", "screen");
		// Index 1 is the first dump because index 0 is the log before any screen; the
		// press-move-release sequence must leave page 1 unchanged.
		Assert.Contains("Help 1/5", output.Split("[screen]")[1]);   // a press that starts off Next and slides onto it is no click
		Assert.Contains("Help 5/5", output);
		Assert.DoesNotContain("Help 6", output);
		Assert.Contains("scene 12", PlayerRun.After(output, "[screen]"));
	}

	[Fact]
	public void AchievementsBoardShowsOnlyEarnedIconsAndTheirDetails()
	{
		string output = PlayerRun.Run(PlayerRun.NewPrefs("int\tachievement_awarded_3\t1"), Boot, "click 160 180", "wait 15", "screen", "click 210 76", "screen",
			"key Escape", "key Escape", "wait 15", "screen");
		string board = output.Substring(output.IndexOf("[screen]"));
		// Cut at the first "[end]" after the first screen, so only the board is counted; two
		// pieces mean exactly one icon.
		Assert.Equal(2, board.Substring(0, board.IndexOf("[end]")).Split(" board_icons").Length);   // one earned icon
		Assert.Contains(" ach_3\n", output);
		Assert.Contains("Brunettes Do It Better", output);
		Assert.Contains("Date five brunettes in a row.", output);
		Assert.Contains("scene 12", PlayerRun.After(output, "[screen]"));
	}

	[Fact]
	public void StatsShowInTheFullVersionOnly()
	{
		InAppPurchaseManager.UnlockForTest();
		try
		{
			string prefs = PlayerRun.NewPrefs("int\tStats_GirlsDated\t3", "int\tStats_DaysDated\t12", "int\tStats_TimesGotDumped\t2", "int\tStats_Shaken\t7");
			string output = PlayerRun.Run(prefs, Boot, "screen", "click 160 202", "wait 15", "screen", "key Escape", "wait 15", "screen");
			Assert.DoesNotContain("Unlock Full Game", output);
			Assert.Contains("scene 9", output);
			Assert.Contains("Girls dated", output);
			// Sixteen values in label order; the four saved keys show at places 1, 2, 5 and 16,
			// and every other value is 0.
			Assert.Contains("text 245 230 \"3\\n12\\n0\\n0\\n2\\n0\\n0\\n0\\n0\\n0\\n0\\n0\\n0\\n0\\n0\\n7\"", output);   // the saved stats, in the labels' order
			Assert.Contains("scene 12", PlayerRun.After(output, "[screen]"));
		}
		finally { InAppPurchaseManager.LockFullGame(); }
	}

	[Fact]
	public void DebugMenuTogglesShowTheirStateAndResetWipesThePrefs()
	{
		string prefs = PlayerRun.NewPrefs();
		string output = PlayerRun.Run(prefs, Boot, "click 160 372", "wait 15", "click 100 218", "click 100 258", "click 100 298", "click 100 338",
			"click 100 418", "click 100 458", "screen", "click 100 18", "wait 15", "screen");
		foreach (string label in new[] { "Sound OFF", "HD Hud (on)", "Level up (2)", "Environments OFF", "FPS Counter ON", "Unlock full game" })
			Assert.Contains(label, output);
		Assert.Contains("[store] purchase of the full game declined", output);
		Assert.Contains("\"Match Making\"", PlayerRun.After(output, "[screen]"));   // the menu on the HD HUD
		Assert.DoesNotContain("[error]", output);

		// This run reuses the same prefs file after the reset, so a counter of 1 means the file
		// was wiped and this boot alone was counted.
		output = PlayerRun.Run(prefs, Boot, "click 160 372", "wait 15", "click 100 138", "wait 30");
		// Searching only after "[scene] 14" checks that scene 0 follows it.
		Assert.Contains("[scene] 0", output.Substring(output.IndexOf("[scene] 14")));
		Assert.Contains("int\tVAR_TimesVisitedMainMenu\t1\n", File.ReadAllText(prefs));
	}
}
