/*
 * Runs the player twice on one temporary prefs file, checking the scene order and menu labels,
 * then that the saved visit count goes from 1 to 2.
 */
using System.IO;
using System.Linq;
using Xunit;

// The start: scenes 0, 1 and 11 lead to the main menu, and the prefs are saved between runs.
public class BootTests
{
	[Fact]
	public void BootsToTheMainMenuAndSavesThePrefs()
	{
		string prefs = PlayerRun.NewPrefs();
		string output = PlayerRun.Run(prefs, "wait 60", "screen", "click 160 66", "wait 20", "screen");

		Assert.Equal(new[] { "[scene] 0", "[scene] 1", "[scene] 11", "[scene] 12" }, output.Split('\n').Where(l => l.StartsWith("[scene]")));
		foreach (string label in new[] { "Resume", "Match Making", "Help", "Achievements", "More Apps", "Tell A Friend", "Unlock Full Game", "Lite", "Debug" })
			Assert.Contains("\"" + label + "\"", output);
		Assert.DoesNotContain("[error]", output);
		// Only output from "[scene] 12" on is searched, so the earlier "[scene] 1" is skipped; the
		// newline stops "[scene] 11" or "12" matching.
		Assert.DoesNotContain("[scene] 1\n", output.Substring(output.IndexOf("[scene] 12")));   // Resume is disabled
		Assert.Contains("int\tVAR_TimesVisitedMainMenu\t1", File.ReadAllText(prefs));

		// Reusing the same prefs file lets the count carry over.
		PlayerRun.Run(prefs, "wait 60");
		Assert.Contains("int\tVAR_TimesVisitedMainMenu\t2", File.ReadAllText(prefs));
	}
}
