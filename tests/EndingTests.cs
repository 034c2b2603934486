/*
 * Each test drives a scripted player over a saved partner and checks the endings: breakups, the
 * plea, game over and the lite version's purchase offer. A partner prefs file is built from
 * partner.txt with score and level values swapped in. Command groups are joined into one stream
 * whose "# hook" lines can change game state mid-run. The output is then cut into screen dumps,
 * and the prefs file is read back. Hooks change static state (attributes, config, the unlock), so
 * the unlock test relocks in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// Breakups, the plea, game over and the lite version's offer (coordinates from Controls.txt).
public class EndingTests
{
	/// <summary>
	/// Put before each script, so the test's own commands start after the menu's Resume has been
	/// clicked and her line has had time to run.
	/// </summary>
	static readonly string[] Resume = { "wait 40", "click 160 66", "wait 180" };
	static readonly string[] BreakUp = { "click 40 460", "wait 2", "click 128 338", "wait 150" };   // Actions, "Break up with her"

	// The saved partner of tests/partner.txt with the given score, level and highest level.
	static string Partner(int score, int level, int maxLevel)
	{
		// Only lines that already exist in partner.txt are rewritten; a key missing from the file
		// is silently not set, because the Select below never adds lines.
		var set = new Dictionary<string, int> { ["GD_Score"] = score, ["GD_Level"] = level, ["GD_MaxLevel"] = maxLevel };
		// Each line is type, key, value split on tabs, so f[1] is the key; a matched line becomes
		// an int line, for example score 5 gives "int\tGD_Score\t5".
		return PlayerRun.NewPrefs(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "partner.txt"))
			.Select(l => l.Split('\t')).Select(f => set.ContainsKey(f[1]) ? "int\t" + f[1] + "\t" + set[f[1]] : string.Join("\t", f)).ToArray());
	}

	// Runs the commands; a "# hook" line (a comment to the player) runs the given action first.
	static string Run(string prefs, Action hook, params string[][] parts)
	{
		StringWriter output = new StringWriter();
		// The command groups are flattened in order into one stream, and the player reads it until
		// ReadLine returns null.
		new Player(output, prefs, 1).Run(new HookReader(parts.SelectMany(p => p), hook));
		return output.ToString();
	}

	/// <summary>
	/// Only ReadLine is overridden, which is enough for a player that reads line by line; the hook
	/// runs once for each "# hook" line, just before that line is handed on.
	/// </summary>
	class HookReader : TextReader
	{
		readonly IEnumerator<string> lines; readonly Action hook;
		public HookReader(IEnumerable<string> l, Action h) { lines = l.GetEnumerator(); hook = h; }
		public override string ReadLine()
		{
			if (!lines.MoveNext()) return null;
			// The hook fires before the line is returned, so its change is in place for every
			// command after it; a null hook is skipped.
			if (lines.Current == "# hook") hook?.Invoke();
			return lines.Current;
		}
	}

	/// <summary>
	/// Skip(1) drops the log before the first dump, so s[0] holds the first screen plus everything
	/// logged up to the next "[screen]".
	/// </summary>
	static string[] Screens(string output) { return output.Split("[screen]").Skip(1).ToArray(); }
	/// <summary>
	/// Keyed by the second tab field; ToDictionary throws if a key repeats.
	/// </summary>
	static Dictionary<string, string> Prefs(string file) { return File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(f => f[1], f => f[2]); }

	[Fact]
	public void AFallingScoreEndsInHerBreakupLineGameOverAfter5sAndTheMenuAfter11sWithoutResume()
	{
		string prefs = Partner(5, 1, 1);
		string output = Run(prefs, null, Resume, new[] { "click 96 460", "wait 145", "screen", "wait 10", "screen", "wait 185", "screen", "wait 10", "screen", "wait 30", "click 160 66", "wait 30", "screen" });
		string[] s = Screens(output);
		Assert.Matches("Speaking line (It's over, |I think we should see other people|We're done)", output);
		Assert.DoesNotContain("Game Over", s[0]);
		Assert.Contains("\"Game Over\"", s[1]);
		Assert.Contains("[audio] play audio_game_over", s[0]);   // logged after the first screen
		Assert.Contains("scene 4", s[2]);
		Assert.DoesNotContain("scene 4", s[3]);
		Assert.Contains("scene 12", s[4]);   // Resume does nothing
		// Splitting on the marker gives one more piece than there are occurrences, so 1 means
		// scene 4 was entered exactly once.
		Assert.Equal(1, output.Split("[scene] 4").Length - 1);
		var p = Prefs(prefs);
		Assert.Equal("", p["GD_Name"]);
		Assert.Equal(("1", "1", "1"), (p["Stats_Breakups"], p["Stats_TimesGotDumped"], p["Stats_MaxLostLevel"]));
		Assert.DoesNotContain("[error]", output);
	}

	[Fact]
	public void ThePleaHasItsOwnClipStayThenBeingDumpedCountsAndLeaveIsABreakupNotBeingDumped()
	{
		string prefs = Partner(50, 1, 1);
		// The hook raises MaxLevel only after the first breakup attempt, so the plea comes first
		// and the later breakup meets the two-below rule.
		string output = Run(prefs, () => GirlAttributes.SetInt("MaxLevel", 3), Resume, new[] { "click 288 460", "wait 120" }, BreakUp,
			new[] { "screen", "click 225 460", "wait 2", "screen", "# hook", "click 40 460", "wait 2", "click 128 172", "wait 400", "screen" });   // two below her highest: dumped
		string[] s = Screens(output);
		Assert.Contains("[audio] play audio_vo_plead\n[log] Speaking line ", output);
		Assert.Matches("text 200 88 \"(Please don't leave me, Romeo|Wait\\.\\.\\. are you|Don't go!)", s[0]);
		Assert.Contains("\"Leave her\"", s[0]);
		Assert.Contains("\"Stay\"", s[0]);
		Assert.DoesNotContain("\"Stay\"", s[1]);
		Assert.Contains("\"Actions\"", s[1]);
		Assert.Contains("scene 12", s[2]);
		var p = Prefs(prefs);
		Assert.Equal(("1", "1", "1"), (p["Stats_BreakupAttempts"], p["Stats_TimesGotDumped"], p["Stats_Breakups"]));

		// A fresh prefs file for each scenario, so counts from the first run do not carry over.
		prefs = Partner(50, 1, 1);
		output = Run(prefs, null, Resume, new[] { "click 288 460", "wait 120" }, BreakUp, new[] { "click 95 460", "wait 400", "screen" });
		Assert.Contains("[audio] play audio_game_over", output);
		Assert.Contains("scene 12", Screens(output)[0]);
		p = Prefs(prefs);
		Assert.Equal("", p["GD_Name"]);
		Assert.Equal("1", p["Stats_BreakupAttempts"]);
		Assert.Equal("1", p["Stats_MaxLostLevel"]);
		// Leaving writes neither key at all, rather than writing a zero.
		Assert.False(p.ContainsKey("Stats_TimesGotDumped") || p.ContainsKey("Stats_Breakups"));

		prefs = Partner(5, 1, 1);   // the next partner dumps the player: counted
		output = Run(prefs, null, Resume, new[] { "click 96 460", "wait 400" });
		Assert.Equal("1", Prefs(prefs)["Stats_TimesGotDumped"]);
		Assert.DoesNotContain("[error]", output);
	}

	[Fact]
	public void BreakupComesOnANegativeScoreOrALevelTwoBelowTheHighestReachedAndEachIsCounted()
	{
		// The engine statics are called directly, without a Player, so the host and its prefs are
		// reset here.
		EngineHost.Host.Reset();
		EngineHost.Host.SetPrefsFile(PlayerRun.NewPrefs());
		// The cases come in pairs on each side of a rule. From score 5, a change of -5 ends at 0
		// with no breakup, while -6 ends at -1 and breaks up. The same -10 from 205 breaks up only
		// when the highest level is 4 rather than 3.
		foreach (var (score, level, max, changes, breakup) in new[] { (5, 1, 1, new[] { -5 }, false), (5, 1, 1, new[] { -6 }, true),
			(205, 3, 3, new[] { -10 }, false), (205, 3, 4, new[] { -10 }, true), (390, 4, 4, new[] { 10, -150 }, true) })   // 5 reached, then 3
		{
			GirlAttributes.SetInt("Score", score);
			GirlAttributes.SetInt("Level", level);
			GirlAttributes.SetInt("MaxLevel", max);
			foreach (int change in changes)
			{
				// Cleared before every change, so DoBreakup reflects only the last change in each
				// case.
				GameTasks.Reset();
				GirlAttributes.ProcessScoreChange(change);
			}
			Assert.Equal(breakup, GameTasks.DoBreakup);
		}
		// Three of the five cases expect a breakup, and the count builds up in the one prefs file
		// across the loop.
		Assert.Equal(3, Stats.GetBreakupCount());
	}

	[Fact]
	public void AtTheUpsellLevelSheAsksTheStoreDeclinesAndAfter15sSheAsksAgain()
	{
		// Seventy wait-and-screen pairs; inserting at index 40 puts the click after the 20th
		// screen.
		var watch = Enumerable.Repeat(new[] { "wait 10", "screen" }, 70).SelectMany(c => c).ToList();
		watch.Insert(40, "click 85 460");   // Get Full Version, at frame 243
		// Take(2) leaves out Resume's last wait, so the watch begins right after the click.
		string output = Run(Partner(450, 5, 5), null, Resume.Take(2).ToArray(), watch.ToArray());
		// Splitting on "[screen] frame " makes each chunk start with its frame number, which the
		// interval check parses.
		string[] s = output.Split("[screen] frame ").Skip(1).ToArray();
		// The store chunk is the one whose dump follows the click; click + 1 is the screen after
		// it.
		int offer = Array.FindIndex(s, c => c.Contains("\"Get Full Version\"")), click = Array.FindIndex(s, c => c.Contains("[store]"));
		Assert.Matches("text 200 88 \"(I'd love to keep|There's so much more|Our first dates)", s[offer]);
		Assert.Contains("\"More Info\"", s[offer]);
		Assert.Contains("purchase of the full game declined", s[click]);
		Assert.DoesNotContain("\"Get Full Version\"", s[click + 1]);
		string[] spoken = s.Where(c => c.Contains("Speaking line")).ToArray();
		Assert.Equal(2, spoken.Length);
		// The gap in frame numbers between the offer and her second line must be 430 to 450.
		Assert.InRange(int.Parse(spoken[1].Split(' ')[0]) - int.Parse(s[offer].Split(' ')[0]), 430, 450);
		Assert.Contains("\"Get Full Version\"", s.Last());
		Assert.True(Build.IsFreeVersion());
		Assert.DoesNotContain("[error]", output);
	}

	[Fact]
	public void MoreInfoListsTheFeaturesOfTheBuildAndBothButtonsReturnToTheMenu()
	{
		// The first run passes a null hook, so "# hook" does nothing there; the second run uses it
		// to switch game_type just before the click.
		string[] toMoreInfo = { "# hook", "click 240 460", "wait 30", "screen" };
		string output = Run(Partner(450, 5, 5), null, Resume, toMoreInfo, new[] { "click 238 456", "wait 30", "screen" });
		string[] s = Screens(output);
		Assert.Contains("scene 10", s[0]);
		Assert.Contains("Have her try on new clothes", s[0]);
		Assert.Contains("scene 12", s[1]);
		Assert.DoesNotContain("[store]", output);

		output = Run(Partner(450, 5, 5), () => Config.SetInt("game_type", 2), Resume, toMoreInfo, new[] { "click 82 456", "wait 30", "screen" });   // the boyfriend build
		s = Screens(output);
		Assert.Contains("virtual hunks", s[0]);
		Assert.Contains("[store] purchase of the full game declined", s[0]);
		Assert.Contains("scene 12", s[1]);
		Assert.DoesNotContain("[error]", output);
	}

	[Fact]
	public void UnlockedAtTheOfferSheCelebratesAndTheDateGoesOn()
	{
		// The unlock is static, so it is undone even on failure; otherwise later tests would run
		// against the full game.
		try
		{
			string output = Run(Partner(450, 5, 5), InAppPurchaseManager.UnlockForTest, Resume, new[] { "# hook", "wait 3", "screen", "wait 200", "screen" });
			string[] s = Screens(output);
			Assert.Matches("anim celebrate_0[1-3] ", s[0]);
			Assert.Contains("[audio] play audio_vo_celebrate", output);
			Assert.DoesNotContain("\"Get Full Version\"", s[0]);
			Assert.Contains("[log] Speaking line", s[0]);
			Assert.Contains("\"Agree\"", s[1]);
			Assert.DoesNotContain("[error]", output);
		}
		finally { InAppPurchaseManager.LockFullGame(); }
	}
}
