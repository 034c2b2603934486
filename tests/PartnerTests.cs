/*
 * Drives the whole player through scripted clicks, keys and waits using PlayerRun, then checks
 * what it printed and what it saved to the prefs file. Scripts are built from shared fragments
 * that Script joins: opening match making, typing a name, and paging to the candidates. The output
 * is read by splitting at "[screen]" dumps and checking "[scene]", "model", "field" and "texture"
 * lines. Several tests run the player twice on the same prefs file, so the second run starts from
 * what the first one saved.
 */
using System.IO;
using System.Linq;
using Xunit;

// A new partner: match making, character generation, the loading screen and the character editor.
public class PartnerTests
{
	static readonly string[] ToMatchMaking = { "wait 40", "click 160 104", "wait 15" };
	/// <summary>
	/// This clicks the name field, erases six characters and then types the new name.
	/// </summary>
	static string[] Name(string name) { return new[] { "click 160 145", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "type " + name }; }
	/// <summary>
	/// Seven presses of the button at (265,456) and a long wait bring up the candidate screen.
	/// </summary>
	static readonly string[] ToCandidates = { "click 265 456", "click 265 456", "click 265 456", "click 265 456", "click 265 456", "click 265 456", "click 265 456", "wait 80" };

	static string[] Script(params string[][] parts) { return parts.SelectMany(p => p).ToArray(); }
	/// <summary>
	/// Only the "model " lines are kept, so two screens can be compared by the meshes they draw.
	/// </summary>
	static string Models(string screen) { return string.Join("\n", screen.Split('\n').Where(l => l.StartsWith("model "))); }

	[Fact]
	public void MatchMakingLeadsToThreeCandidatesAndSelectStartsTheDate()
	{
		string prefs = PlayerRun.NewPrefs();
		string output = PlayerRun.Run(prefs, Script(ToMatchMaking, Name("Romeo"), ToCandidates,
			new[] { "screen", "click 275 210", "wait 30", "screen", "click 275 210", "wait 30", "click 275 210", "wait 30", "screen", "click 45 210", "wait 30", "screen", "click 265 456", "wait 60", "screen" }));
		Assert.Contains("string\tFirstName\tRomeo", File.ReadAllText(prefs));
		// Skip(1) drops the text before the first dump, so screens[i] is the i-th "screen" command
		// in the script.
		string[] screens = output.Split("[screen]").Skip(1).ToArray();
		Assert.Contains("\"#1\"", screens[0]);
		Assert.Contains("\"#2\"", screens[1]);
		Assert.Contains("\"#3\"", screens[2]);   // Next stops at the last one
		Assert.Contains("\"#2\"", screens[3]);
		Assert.Contains("model Head_", screens[0]);
		Assert.Contains("[scene] 1\n", output.Substring(output.IndexOf("scene 3")));
		Assert.Contains("scene 4", screens[4]);
		Assert.Contains("\"$", screens[4]);
		Assert.Equal(Models(screens[3]), Models(screens[4]));   // a later candidate in her own colours, as in the date
		Assert.DoesNotContain("[error]", output);

		// A second run on the same prefs continues the saved game. Its loading screen texture name
		// ends with the dialogue type index.
		output = PlayerRun.Run(prefs, "wait 40", "click 160 66", "wait 3", "screen", "wait 60");
		Assert.Contains("texture 0 0 320 480 loading_" + GirlAttributes.GetDialogueTypeIndex() + "\n", output);
		Assert.Equal("[scene] 4", output.Split('\n').Last(l => l.StartsWith("[scene]")));
	}

	[Fact]
	public void TheNameFieldHoldsFifteenCharactersAndAnEmptyNameBecomesPlayer()
	{
		string prefs = PlayerRun.NewPrefs();
		// Nineteen letters are typed, and the field is expected to show only the first fifteen.
		string output = PlayerRun.Run(prefs, Script(ToMatchMaking, Name("ABCDEFGHIJKLMNOPQRS"), new[] { "wait", "screen" }));
		Assert.Contains("field 105 130 110 30 \"ABCDEFGHIJKLMNO\"", output);

		// Fifteen backspaces empty the field. The Next click then leaves the screen unchanged, and
		// Escape is expected to go back and save "Player" as the name.
		output = PlayerRun.Run(prefs, Script(ToMatchMaking, new[] { "click 160 145" }, Enumerable.Repeat("key Backspace", 15).ToArray(), new[] { "click 265 456", "screen", "key Escape", "wait 15" }));
		Assert.Contains("texture 0 0 320 480 Matching_02_Basic_info", PlayerRun.After(output, "[screen]"));   // Next is disabled
		Assert.Equal("[scene] 12", output.Split('\n').Last(l => l.StartsWith("[scene]")));
		Assert.Contains("string\tFirstName\tPlayer", File.ReadAllText(prefs));
	}

	[Fact]
	public void StarsSaveWhereTheyAreTappedAndCheatsNeedTheFullVersion()
	{
		string prefs = PlayerRun.NewPrefs();
		string output = PlayerRun.Run(prefs, Script(ToMatchMaking, Name("Casanova"), new[] { "click 265 456", "wait 2", "screen" }));
		Assert.Contains("cheat not available on lite version", output);
		Assert.Contains("[audio] play audio__fx_cheat_enabled", output);
		Assert.False(Cheats.IsCheatEnabled("Casanova"));

		// The finally block locks the game again so that later tests still see the lite version.
		InAppPurchaseManager.UnlockForTest();
		try { PlayerRun.Run(prefs, Script(ToMatchMaking, Name("Casanova"), new[] { "click 265 456" })); }
		finally { InAppPurchaseManager.LockFullGame(); }
		Assert.True(Cheats.IsCheatEnabled("Casanova"));

		PlayerRun.Run(prefs, Script(ToMatchMaking, new[] { "click 265 456", "click 135 245" }));
		Assert.Contains("int\tPA_", File.ReadAllText(prefs));
	}

	[Fact]
	public void TheEditorCyclesTheHairMesh()
	{
		string prefs = PlayerRun.NewPrefs();
		PlayerRun.Run(prefs, Script(ToMatchMaking, ToCandidates, new[] { "click 265 456", "wait 60" }));
		string output = PlayerRun.Run(prefs, "wait 40", "click 160 372", "wait 15", "click 100 98", "wait 30", "screen", "click 160 456", "wait 3", "screen", "click 265 456", "wait 20");
		string[] screens = output.Split("[screen]").Skip(1).ToArray();
		// The hair mesh from the editor's first screen must be gone after the cycle button, and a
		// different Hair_ model must take its place.
		string hair = screens[0].Split('\n').First(l => l.StartsWith("model Hair_"));
		Assert.DoesNotContain(hair, screens[1]);
		Assert.Contains("model Hair_", screens[1]);
		Assert.Contains("[scene] 14", output.Substring(output.IndexOf("scene 5")));
	}
}
