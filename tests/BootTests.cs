using System.IO;
using Xunit;

// The start: scenes 0, 1 and 11 lead to the main menu, and the prefs are saved between runs.
public class BootTests
{
	[Fact]
	public void BootsToTheMainMenuAndSavesThePrefs()
	{
		string prefs = PlayerRun.NewPrefs();
		string output = PlayerRun.Run(prefs, "wait 60", "screen", "click 160 66", "wait 20", "screen");

		Assert.Contains("[scene] 0\n[scene] 1\n[scene] 11\n", output);
		Assert.Contains("[scene] 12\n", output);
		foreach (string label in new[] { "Resume", "Match Making", "Help", "Achievements", "More Apps", "Tell A Friend", "Unlock Full Game", "Lite", "Debug" })
			Assert.Contains("\"" + label + "\"", output);
		Assert.DoesNotContain("[error]", output);
		Assert.DoesNotContain("[scene] 1\n", output.Substring(output.IndexOf("[scene] 12")));   // Resume is disabled
		Assert.Contains("int\tVAR_TimesVisitedMainMenu\t1", File.ReadAllText(prefs));

		PlayerRun.Run(prefs, "wait 60");
		Assert.Contains("int\tVAR_TimesVisitedMainMenu\t2", File.ReadAllText(prefs));
	}
}
