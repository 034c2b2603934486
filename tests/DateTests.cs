/*
 * Drives the player through PlayerRun.Run with command scripts and checks the date scene through
 * screen dumps, log and audio lines and the saved prefs file, while the last two tests call the
 * game's rule classes directly. Runs happen in this process, so after a run a test can read the
 * game's static fields and scene objects, such as MotorTasks.LastGirlStatement or GameObject.Find.
 * Because that state is static, Reset and a fresh prefs file come before runs, and tests that
 * unlock the full game lock it again in finally. Commands are written with "; " between them and
 * split by Play, which also fails any run that printed an error.
 */
using System.IO;
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

// The date (scene 4): statement, emote, reaction, activities, feedback, specials, level up, achievements,
// the info panel and the menu bar (coordinates from Resources/specific/data/Controls.txt).
public class DateTests
{
	/// <summary>
	/// Resume clicks at 160 66 on the main menu and waits for the date; Agree clicks the emote at
	/// 288 460 and waits out her reaction.
	/// </summary>
	const string Resume = "wait 40; click 160 66; wait 200", Agree = "click 288 460; wait 150";
	/// <summary>
	/// Each repeated click ends in "; ", so the joined string still splits cleanly into single
	/// commands in Play.
	/// </summary>
	static readonly string NewPartner = "wait 40; click 160 104; wait 15; " + string.Concat(Enumerable.Repeat("click 265 456; ", 7))
		+ "wait 80; click 265 456; wait 60";

	// Static state the runs share: a celebration, a pending Returned line or haunted room, the achievements.
	static void Reset()
	{
		MotorTasks.Celebrate = MotorTasks.JustReturned = Environment.UseHauntedHouse = Achievements.s_Initialised = false;
		Achievements.s_Achievements = new Array();
		Achievements.s_AwardedAchievements = new Array();
	}

	// An Alpha partner (type index 5, Smart 4, other traits 0) to resume from the main menu.
	static string Partner(int level = 1, int score = 20, params string[] more)
	{
		Reset();
		// Each entry is a type, key, value line as the PlayerPrefs stub reads them; the entries in
		// more come after the defaults, so a repeated key such as PA_Money ends with the later
		// value when lines are loaded in order.
		return PlayerRun.NewPrefs(new[] { "string\tGD_Name\tNicole", "int\tCurrentGameVersion\t1", "int\tGD_DialogueTypeMask\t33",
			"int\tGD_DoneGreeting\t1", "int\tGD_Score\t" + score, "int\tGD_Level\t" + level, "int\tGD_MaxLevel\t" + level, "int\tGD_Smart\t4",
			"int\tPA_Money\t170", "string\tGD_Likes\tfast cars", "string\tGD_Dislikes\tweakness" }.Concat(more).ToArray());
	}

	static string Play(string prefs, params string[] parts)
	{
		// Each part may hold several commands; they are flattened into one list for a single run.
		string output = PlayerRun.Run(prefs, parts.SelectMany(p => p.Split("; ")).ToArray());
		Assert.DoesNotContain("[error]", output);
		return output;
	}
	static void Shows(string screen, string text, bool shown = true) { Assert.Equal(shown, screen.Contains("\"" + text + "\"")); }
	/// <summary>
	/// Skip(1) drops the text before the first dump, so index 0 is the first screen.
	/// </summary>
	static string[] Screens(string output) { return output.Split("[screen]").Skip(1).ToArray(); }
	static string LastScene(string output) { return output.Split('\n').Last(l => l.StartsWith("[scene]")); }
	static string Saved(string prefs) { return File.ReadAllText(prefs); }
	/// <summary>
	/// Counts drawn model lines that name the texture; the zombie test expects 9 such lines.
	/// </summary>
	static int Skin(string screen, string tex) { return screen.Split('\n').Count(l => l.StartsWith("model ") && l.Contains(" " + tex)); }
	/// <summary>
	/// Splitting gives one more piece than there are matches, hence the -1.
	/// </summary>
	static int Said(string output) { return output.Split("[log] Speaking line").Length - 1; }

	// What Agree scored on the n-th line she said.
	static int AgreeScore(string output, int n)
	{
		// Piece n + 1 follows the n-th marker and its first line is the spoken statement, which is
		// then looked up in the sheet by text.
		string said = output.Split("[log] Speaking line ")[n + 1].Split('\n')[0];
		for (int i = 0; ; i++)
			if (DialogueSheet.Instance().GetEntryByIndex(i).Statement == said)
				return (int)DialogueSheet.Instance().GetEntryByIndex(i).EmoteFeedbacks[4];
	}

	[Fact]
	public void HerRoomSongAndAnIntroLineOpenTheDateAndResumeGivesAReturnedLine()
	{
		Reset();
		string prefs = PlayerRun.NewPrefs();
		string output = Play(prefs, NewPartner, "wait 30; screen; wait 100", Agree);
		int type = GirlAttributes.GetDialogueTypeIndex();
		DialogueEntry line = MotorTasks.LastGirlStatement;
		string shown = Screens(output)[0];
		Assert.Equal(MoodTypes.Intro, line.MoodMask);
		// Line breaks appear as \n escapes in the dump, so they become spaces before the processed
		// statement is searched for.
		Assert.Contains(StringProcessor.ProcessString(line.Statement), shown.Replace("\\n", " "));
		int length = line.Statement.Length;
		// The line's own Anim, else a comment_gen_ clip chosen by statement length: under 40
		// characters short, under 90 med, otherwise long; a 50-character line expects
		// comment_gen_med.
		Assert.Contains("anim " + (line.Anim.Length > 0 ? line.Anim : "comment_gen_" + (length < 40 ? "short" : length < 90 ? "med" : "long")), shown);
		Assert.Contains("[audio] play audio_vo_", output);
		Assert.Contains("[audio] play music_" + type + "\n", output);
		Assert.Contains("model Head_", shown);
		// The type index picks the expected room name, e.g. 5 gives room_alpha.
		Assert.NotNull(GameObject.Find("room_" + new[] { "average", "hippie", "ghetto", "diva", "prude", "alpha" }[type]));

		// The same prefs file is reused, so this run resumes the partner created by the first one.
		Play(prefs, "wait 40; click 160 372; wait 15; click 100 418; click 100 18; wait 15", Resume);   // environments off
		Assert.Equal(MoodTypes.Returned, MotorTasks.LastGirlStatement.MoodMask);
		Assert.DoesNotContain(Host.Objects(), g => g.name.StartsWith("room_"));
	}

	[Fact]
	public void AnEmoteScoresDoubledInLiteAndHerReactionPlaysBeforeTheActivities()
	{
		string prefs = Partner();
		string[] screens = Screens(Play(prefs, Resume, "screen; click 288 460; wait 3; screen; wait 150; screen"));
		DialogueEntry line = MotorTasks.LastGirlStatement;
		int agree = (int)line.EmoteFeedbacks[4];
		Shows(screens[0], "Agree");
		Assert.Contains("anim " + (line.ReactAnim_Positive.Length > 0 ? line.ReactAnim_Positive : "react_"), screens[1]);
		Shows(screens[1], "Actions", false);
		Shows(screens[2], "Actions");
		// Lite doubles the gain: with Agree worth 6, the score goes from 20 to 32 and the mood to
		// 12, which never exceeds 20.
		Assert.Contains("int\tGD_Score\t" + (20 + 2 * agree) + "\n", Saved(prefs));
		Assert.Contains("int\tGD_Mood\t" + System.Math.Min(20, 2 * agree) + "\n", Saved(prefs));
	}

	[Fact]
	public void ListsFollowHerMoodAndLevelWithPricesPageUpAndDownRefuseWhatMoneyMissesAndSpeakAsksAgain()
	{
		string output = Play(Partner(1, 20, "int\tPA_Money\t10"), Resume, Agree, "click 40 460; screen; click 120 460; screen; click 282 392",
			"click 128 172; wait 3; screen; click 282 172; screen; click 280 460; wait 3; screen");
		string[] screens = Screens(output);
		Shows(screens[0], "Compliment her");
		Shows(screens[0], "Apologize", false);   // Bad and Neutral moods; she is in a good mood
		Shows(screens[0], "Kiss her", false);   // level 2
		Shows(screens[1], "Go for coffee -$10");
		Shows(screens[1], "Work overtime +$50");
		Assert.DoesNotContain("diamond", screens[1]);
		Shows(screens[2], "Buy her a diamond necklace -$500");   // refused: you have $10
		Assert.Contains("[log] You need more cash...", output);
		Shows(screens[2], "$10");
		// After paging down to the necklace and back up, the list text at x 128 matches the first
		// page exactly.
		Assert.Equal(screens[1].Split('\n').Where(l => l.StartsWith("text 128")), screens[3].Split('\n').Where(l => l.StartsWith("text 128")));
		Assert.Equal(2, Said(output));   // the Returned line, then a new one
		Shows(screens[4], "Actions", false);
	}

	[Fact]
	public void FeedbackShowsMoneyAndHerTextScoresCountsStatsAndRenews()
	{
		// Coffee is ready again after one more turn; the $10 just cover it.
		string prefs = Partner(1, 20, "int\tActivityDBEntry_15\t1", "int\tPA_Money\t10");
		string output = Play(prefs, Resume, Agree, "click 120 460; click 128 172; wait 3; screen; wait 400", Agree,
			"click 120 460; click 128 392; wait 100; screen");
		string[] screens = Screens(output);
		string saved = Saved(prefs);
		Assert.Contains("[log] You can now Go for coffee", output);
		Assert.Contains("You spent $10", screens[0]);
		Shows(screens[0], "$0");
		Shows(screens[0], "I love this little cafe.");   // in the bubble
		Assert.Contains("[log] Speaking line Hard work pays off. I respect that.", output);   // spoken
		Assert.Contains("You earned $50", screens[1]);
		Assert.Contains("int\tStats_MoneySpent\t10\n", saved);
		Assert.Contains("int\tActivityDBEntry_15\t1\n", saved);   // coffee: renew 2 + level 1 / 2, one turn gone
		Assert.Contains("int\tActivityDBEntry_19\t4\n", saved);   // overtime: renew 3 + level 2 / 2 (it levelled her up)
		// Coffee: Smart 4 x 2/4, overtime: the Alpha column 4; each + 10, doubled in lite.
		Assert.Contains("int\tGD_Score\t" + (20 + 2 * AgreeScore(output, 0) + 24 + 2 * AgreeScore(output, 1) + 28) + "\n", saved);
	}

	[Fact]
	public void TheZombieVirusSwapsHerTexturesUntilTheAntidote()
	{
		string[] screens = Screens(Play(Partner(2, 120), Resume, Agree, "click 40 460; screen; click 128 392; wait 5; screen; wait 400", Agree,
			"click 40 460; screen; click 128 338; wait 5; screen"));
		Shows(screens[0], "Infect her with the zombie virus");
		Assert.DoesNotContain("antidote", screens[0]);
		// Nine of her model parts use the zombie textures after infection, and nine use Main_T
		// again after the antidote.
		Assert.Equal(9, Skin(screens[1], "Main_Z"));
		Shows(screens[2], "Give her the antidote");
		Assert.DoesNotContain("zombie", screens[2]);
		Assert.Equal(9, Skin(screens[3], "Main_T"));
	}

	[Fact]
	public void LingerieShoppingsCutsceneLeadsBackToHerInLingerie()
	{
		string[] screens = Screens(Play(Partner(3, 220), Resume, Agree, "click 120 460; click 282 392; click 128 392; wait 60; screen",
			"click 160 405; wait 60; screen"));
		// The lingerie cutscene is scene 6, drawn over a full-screen Specific_Lingerie texture.
		Assert.Contains("scene 6", screens[0]);
		Assert.Contains("texture 0 0 320 480 Specific_Lingerie", screens[0]);
		Shows(screens[0], "Nicole tries on something lacy and gives you a twirl.");
		Shows(screens[0], "Continue");
		Assert.Contains("You spent $100", screens[1]);
		// Back at the date, the lingerie torso replaces the regular one.
		Assert.Contains("model L_Torso_Slim_", screens[1]);
		Assert.DoesNotContain("model Torso_", screens[1]);
	}

	[Fact]
	public void TheHauntedHouseHasItsRoomAndSongAndOffersLeaving()
	{
		string output = Play(Partner(4, 320), Resume, Agree, "click 120 460; click 282 392; click 282 392; screen; click 128 228; wait 60",
			"click 160 405; wait 400", Agree, "click 120 460; click 282 392; click 282 392; screen");
		string[] screens = Screens(output);
		Shows(screens[0], "Visit a haunted house -$40");
		Assert.DoesNotContain("Leave", screens[0]);
		Assert.NotNull(GameObject.Find("room_haunted"));
		// The haunted house plays music_9, outside the type songs music_0 to music_5.
		Assert.Contains("[audio] play music_9\n", output);
		Shows(screens[1], "Leave the haunted house");
		Assert.DoesNotContain("Visit", screens[1]);
	}

	[Fact]
	public void ALevelUpListsItsUnlocksOverTheBarAndContinueBringsHerNextLine()
	{
		// Score 95 at level 1: one Agree lifts it past 100, and with level = score / 100 + 1 she
		// reaches level 2.
		string prefs = Partner(1, 95);
		string output = Play(prefs, Resume, "click 288 460; wait 80; screen; wait 100; screen; click 160 430; wait 10");
		string[] screens = Screens(output);
		Assert.Contains("[audio] play audio__fx_level_up", output);
		Shows(screens[0], "Level up!");
		Assert.Contains("\"You have unlocked:\\n- Kiss her\\n- Infect her with the zombie virus\\n- Romantic dinner", screens[0]);
		Shows(screens[0], "Continue", false);
		Shows(screens[0], "Menu", false);
		Shows(screens[1], "Continue");
		Assert.Contains("int\tGD_Level\t2\n", Saved(prefs));
		Assert.Equal(2, Said(output));
	}

	[Fact]
	public void LevelTwentyOffersStayOrLetHerGoAndAboveTwentyHasItsOwnPage()
	{
		// The full game stays unlocked for this whole test; finally locks it again so later tests
		// see the lite game.
		InAppPurchaseManager.UnlockForTest();
		try
		{
			// Score 1895 at level 19: an Agree brings it to 1900 or more, which is level 20.
			string prefs = Partner(19, 1895);
			string output = Play(prefs, Resume, "click 288 460; wait 80; screen; wait 100; screen; click 140 223; wait 10; screen; wait 120");
			string[] screens = Screens(output);
			Assert.Contains("[audio] play audio__budspeaker_level20", output);
			Shows(screens[0], "True love!");
			Shows(screens[0], "Stay", false);
			Shows(screens[1], "Stay");
			Shows(screens[1], "Let her go");
			Assert.Contains("Achievement unlocked!", screens[2]);

			prefs = Partner(19, 1895);
			Assert.Equal("[scene] 12", LastScene(Play(prefs, Resume, "click 288 460; wait 180; click 260 223; wait 30")));
			// Letting her go leaves the saved name empty.
			Assert.Contains("string\tGD_Name\t\n", Saved(prefs));
			output = Play(prefs, NewPartner);   // the love page's music pause does not outlive the scene
			Assert.Contains("[audio] play music_", output.Substring(output.LastIndexOf("[scene] 4")));

			// From level 20 the next level up shows 21 with the ordinary banner rather than the
			// True love page.
			output = Play(Partner(20, 1995), Resume, "click 288 460; wait 180; screen");
			Assert.Contains("\"21\"", output);
			Assert.Contains("\"Level up!\"", output);
			Assert.DoesNotContain("True love", output);
		}
		finally { InAppPurchaseManager.LockFullGame(); }
	}

	[Fact]
	public void ASexyDanceEarnsPrivateDancerShownOverTheBarAndOnTheBoard()
	{
		string prefs = Partner(2, 120);
		string output = Play(prefs, Resume, Agree, "click 120 460; click 282 392; click 128 282; wait 400; click 288 460; wait 80; screen",
			"wait 100; click 160 330; wait 5; screen");
		string[] screens = Screens(output);
		Assert.Contains("[audio] play audio__fx_achievement_awarded", output);
		Shows(screens[0], "Private Dancer");
		// The 64-pixel ach_1 icon at x 128 is horizontally centred on the 320-wide screen.
		Assert.Contains("quad 128 240 64 64 ach_1\n", screens[0]);
		Shows(screens[0], "Menu", false);
		Shows(screens[1], "Actions");
		Assert.Contains("int\tachievement_awarded_1\t1\n", Saved(prefs));
		// Splitting on board_icons gives two pieces, so exactly one achievement icon is drawn on
		// the board.
		Assert.Equal(2, Screens(Play(prefs, "wait 40; click 160 180; wait 15; screen"))[0].Split(" board_icons").Length);
	}

	[Fact]
	public void InfoShowsHerNameTypeLikesDaysAndGaugesUntilContinue()
	{
		string[] screens = Screens(Play(Partner(1, 20, "int\tGD_TotalTurns\t6"), "wait 40; click 160 66; wait 70; click 120 16; wait 2; screen",
			"click 160 456; wait 2; screen"));
		Shows(screens[0], "Nicole");
		// GD_TotalTurns 6 shows as 7 days, and the lower-case likes and dislikes are shown
		// capitalised.
		Assert.Contains("\"Type:  Alpha, dating you for 7 days\\nLikes:  Fast cars\\nDislikes:  Weakness\\n\"", screens[0]);
		// Ten gauge pieces are drawn 55 by 12 from the controls texture.
		Assert.Equal(10, screens[0].Split('\n').Count(l => l.EndsWith(" 55 12 controls")));
		Shows(screens[0], "Menu", false);
		Shows(screens[1], "Menu");
	}

	[Fact]
	public void TheBarTogglesMusicSkipsASongAndMenuOrEscapeLeave()
	{
		string prefs = Partner();
		string output = Play(prefs, Resume, Agree, "click 200 16; wait; screen; click 200 16; wait; screen; click 280 16; click 40 16; wait 30");
		string[] screens = Screens(output);
		Assert.Contains("text 200 16 \"Music Off\"", screens[0]);
		Shows(screens[0], "Music On", false);
		Assert.Contains("text 200 16 \"Music On\"", screens[1]);
		// Substring(8) cuts the "[audio] " tag; music off stops the Alpha song music_5, on replays
		// it, and the skip stops it again before another music_ track starts.
		Assert.StartsWith("play music_5 stop music_5 play music_5 stop music_5 play music_",
			string.Join(" ", output.Split('\n').Where(l => l.Contains(" music_")).Select(l => l.Substring(8))));
		Assert.Equal("[scene] 12", LastScene(output));
		// Escape leaves the date for scene 12, as the Menu button does.
		Assert.Equal("[scene] 12", LastScene(Play(prefs, Resume, Agree, "key Escape; wait 30")));
	}

	// The rules the date rests on.

	[Fact]
	public void GainsDoubleInLiteLossesDoNotCheatsCountInFullMoodStaysWithin20AndTheLevelFollows()
	{
		// Empty prefs, so GirlAttributes starts from its defaults: score 20 and mood 0, as the
		// first step shows.
		PlayerPrefs.DeleteAll();
		Cheats.EnableCheats(true);
		GirlAttributes.InitDefaultDynamic();
		int[] Step(int change)
		{
			GirlAttributes.ProcessScoreChange(change);
			return new[] { GirlAttributes.GetInt("Score"), GirlAttributes.GetInt("Mood") };
		}
		// +8 doubled gives 36 and 16; -5 is not doubled, giving 31 and 11; +10 doubled gives 51
		// and a mood of 31 held at 20; cheats do nothing yet in lite.
		Assert.Equal(new[] { 36, 16 }, Step(8));
		Assert.Equal(new[] { 31, 11 }, Step(-5));
		Assert.Equal(new[] { 51, 20 }, Step(10));
		InAppPurchaseManager.UnlockForTest();
		try
		{
			// In the full game a gain counts once: 51 + 10 = 61.
			Assert.Equal(new[] { 61, 20 }, Step(10));
			// SmoothOperator scales this gain by 1.5: 5 gives 7.5, kept as 7, so 61 becomes 68.
			Cheats.SetCheat("SmoothOperator");
			Assert.Equal(new[] { 68, 20 }, Step(5));   // 7.5 truncated
			Assert.False(GameTasks.DoLevelUp);
			Cheats.SetCheat("Casanova");
			// With Casanova the +1 step adds 50, taking 68 to 118, past 100.
			Assert.Equal(new[] { 118, 20 }, Step(1));
			Assert.True(GameTasks.DoLevelUp);   // level = score / 100 + 1
			Assert.Equal(2, GirlAttributes.GetLevel());
			GirlAttributes.SetInt("Score", 350);
			Assert.True(GirlAttributes.UpdateLevel());
			GirlAttributes.SetInt("Score", 250);
			Assert.False(GirlAttributes.UpdateLevel());   // a drop is no level up
			// Score 250 gives level 250 / 100 + 1 = 3 while MaxLevel keeps the 4 reached at 350,
			// and 50 of the level's 100 points gives 0.5.
			Assert.Equal(new[] { 3, 4 }, new[] { GirlAttributes.GetLevel(), GirlAttributes.GetInt("MaxLevel") });
			Assert.Equal(0.5f, GirlAttributes.LevelPercentage());
		}
		finally { InAppPurchaseManager.LockFullGame(); PlayerPrefs.DeleteAll(); }
	}

	[Fact]
	public void AnActivityWeighsTraitsAddsHerTypeColumnByIndexAndSoursWhileItWaits()
	{
		PlayerPrefs.DeleteAll();
		StringWriter log = new StringWriter();
		// Log lines go to a StringWriter so the test can check exactly what was logged.
		Host.Output = log;
		Array Ints(params int[] v) { Array a = new Array(); foreach (int i in v) a.Add(i); return a; }
		ActivityDef a = new ActivityDef { Index = 99, Title = "Dance", RenewTurns = 1, Points = Ints(6, 0, 0, 0, 0, 0, 0, 0, 0, -3),
			DialoguePoints = Ints(1, 2, 3, 4, 5) };
		GirlAttributes.SetInt("Naughty", 2);
		GirlAttributes.SetInt("Sexy", 2);
		GirlAttributes.SetLevel(2);
		// 6 x 2/4 = 3 and -3 x 2/4 = -1, her type's column (Hippie Diva Ghetto Geek Alpha), + 10. Type indices:
		// 0 Average (no column), 1 Hippie, 2 Ghetto, 3 Diva, 4 Geek, 5 Alpha.
		Assert.Equal(new[] { 12, 13, 15, 14, 16, 17 }, Enumerable.Range(0, 6).Select(a.ComputeScoreChange));
		a.RestartCounter();   // 1 + level 2 / 2 turns
		// While the counter runs, the change is negated: Hippie's 13 becomes -13.
		Assert.Equal(-13, a.ComputeScoreChange(DialogueType.Index_Hippie));
		a.UpdateCounter();
		a.UpdateCounter();
		// Two updates use up the two turns, so the positive value returns and the activity is
		// announced once.
		Assert.Equal(13, a.ComputeScoreChange(DialogueType.Index_Hippie));
		Assert.Equal("[log] You can now Dance\n", log.ToString());   // and no "Invalid dialogue type."
		a.Points = Ints(-8, 0, 0, 0, 0, 0, 0, 0, 0, 0);
		Assert.Equal(-10, a.ComputeScoreChange(DialogueType.Index_Hippie));   // -4 + 1 - 7
		PlayerPrefs.DeleteAll();
	}
}
