using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Touch, swipe and shake, the cameras, head tracking, the long wait and the dialog debugger, on the
// saved partner of partner.txt (she faces the camera at the origin; coordinates from Controls.txt and
// the body regions noted in Meshes.prefab).
public class InteractionTests
{
	static readonly string[] Game = { "wait 40", "click 160 66", "wait 180" };   // Resume; her line is over
	static readonly string[] Touch = { "click 288 460", "wait 120", "click 200 460", "wait 40" };   // Agree, Activities -> Touch
	static readonly string[] ToDebugger = { "wait 40", "click 160 372", "wait 15", "click 100 178", "wait 15" };
	const string Good = "GD_Mood=20", Greeted = "GD_DoneGreeting=1";

	// partner.txt with some int keys set ("KEY=VALUE").
	static string Prefs(params string[] set)
	{
		var lines = File.ReadAllLines("partner.txt").ToList();
		foreach (string[] kv in set.Select(s => s.Split('=')))
		{
			lines.RemoveAll(l => l.Split('\t')[1] == kv[0]);
			lines.Add("int\t" + kv[0] + "\t" + kv[1]);
		}
		return PlayerRun.NewPrefs(lines.ToArray());
	}
	// Each run as in a process of its own: what the game keeps in statics from one run to the next
	// (a line being spoken, a reaction or touch asked for, Touch mode, the dialog debugger's flag, the
	// achievement rules and awards) is put back before and after it.
	static string Run(string prefs, params object[] parts)
	{
		Fresh();
		try { return PlayerRun.Run(prefs, parts.SelectMany(p => p as string[] ?? new[] { (string)p }).ToArray()); }
		finally { Fresh(); }
	}
	static void Fresh()
	{
		MotorTasks.Speak = string.Empty;
		MotorTasks.DoReact = MotorTasks.Celebrate = MotorTasks.AllowInteraction = DialogDebugger.s_IsActive = false;
		MotorTasks.TouchBodyPart = MotorTasks.HitBodyPart = -1;
		Achievements.s_Initialised = false;
		Achievements.s_Achievements = new UnityScript.Lang.Array();
		Achievements.s_AwardedAchievements = new UnityScript.Lang.Array();
	}
	static string[] Screens(string output) { return output.Split("[screen]").Skip(1).ToArray(); }
	static string[] Then(string command, int wait) { return new[] { command, "wait 5", "screen", "wait " + wait }; }

	[Theory]
	[InlineData(1, "pos pos neg neg", 16)]   // in a good mood (part + 1) * 2 - 4 - level > 0 is negative
	[InlineData(4, "pos pos pos pos", 366)]
	public void TapsPlayEachPartsTouchReactionByMoodAndLevelAndNegativeOnesCost25(int level, string reactions, int score)
	{
		string prefs = Prefs(Good, Greeted, "GD_Level=" + level, "GD_MaxLevel=" + level, "GD_Score=" + (level * 100 - 50));
		string output = Run(prefs, Game, Touch, Then("click 160 150", 65), Then("click 160 285", 65), Then("click 160 218", 65),
			Then("click 160 192", 65), Then("click 40 200", 0), "click 160 460", "wait 5", "screen");
		string[] s = Screens(output), parts = { "face", "leg", "waist", "chest" };
		for (int i = 0; i < 4; i++) Assert.Contains("anim touch_" + parts[i] + "_" + reactions.Split(' ')[i] + " ", s[i]);
		Assert.DoesNotContain("anim touch_", s[4]);   // beside her
		Assert.Contains("int\tGD_Score\t" + score + "\n", File.ReadAllText(prefs));   // +16 for Agree, -25 a negative one
		Assert.Contains("\"Touch\"", s[5]);   // Done: the menu of activities
		Assert.DoesNotContain("\"Done\"", s[5]);
		Assert.DoesNotContain("[error]", output);
	}

	[Fact]
	public void FastSwipesSlapHerFaceOrPunchHerBodyByDirectionWhileTheCameraStaysFixed()
	{
		string output = Run(Prefs(Good, Greeted, "GD_Score=350", "GD_Level=4", "GD_MaxLevel=4"), Game, Touch, Then("drag 40 150 280 150 4", 55), Then("drag 280 150 40 150 4", 55),
			Then("drag 280 218 40 218 4", 55), Then("drag 40 285 280 285 4", 55), Then("drag 100 150 220 150 40", 60));
		string[] s = Screens(output);
		string[] clips = { "slap_face_left", "slap_face_right", "punch_body_left", "punch_body_right" };
		for (int i = 0; i < 4; i++) Assert.Contains("anim " + clips[i] + " ", s[i]);
		Assert.Contains("anim touch_face_", s[4]);   // too slow for a swipe: a touch
		Assert.DoesNotContain("slap", s[4]);
		Assert.True(Vector3.Distance(new Vector3(0, 1.2f, 2.3f), Camera.main.transform.position) < 0.01f);
	}

	[Fact]
	public void ShakingPlaysTheShakenClipsCountsOnceAndAwardsTheShakingAchievements()
	{
		string prefs = Prefs("Stats_Shaken=29", "achievement_awarded_13=1");
		string output = Run(prefs, Game, "tilt 1 0 -1", "wait 5", "screen", "wait 30", "screen", "tilt 0 0 -1", "wait 35", "screen",
			"wait 30", "screen", "wait 60", "click 288 460", "wait 120", "click 280 460", "wait 5");
		string[] s = Screens(output);
		Assert.Contains("anim ex_shaken_begin", s[0]);
		Assert.Contains("anim ex_shaken_loop", s[1]);
		Assert.Contains("anim ex_shaken_loop", s[2]);   // shaken again during the loop: once more
		Assert.Contains("anim ex_shaken_end", s[3]);
		Assert.Contains("[audio] play audio_vo_dizzy", output);
		string saved = File.ReadAllText(prefs);
		Assert.Contains("int\tStats_Shaken\t30\n", saved);
		Assert.Contains("int\tachievement_awarded_14\t1", saved);   // 30 shakes, checked as she speaks again
		Assert.DoesNotContain("achievement_awarded_15", saved);      // 100
	}

	[Theory]
	[InlineData("0.6 0 -1", false)]
	[InlineData("0.5 0.5 -1", true)]   // 0.71 over two axes
	[InlineData("0 0 -0.3", true)]
	public void AShakeIsAChangeOfTheAccelerationLongerThan065(string tilt, bool shaken)
	{
		string output = Run(Prefs(), Game, "tilt " + tilt, "wait 3", "screen");
		Assert.Equal(shaken, Screens(output)[0].Contains("anim ex_shaken_begin"));
	}

	[Fact]
	public void ResumingTheGameIsNeitherAShakeNorTouchMode()
	{
		string output = Run(Prefs(), Game, "click 288 460", "wait 120", "key Escape", "wait 30", "click 160 66", "wait 60");
		Assert.Equal(2, output.Split("[scene] 4").Length - 1);
		Assert.DoesNotContain("ex_shaken", output);   // the reading before the scene is no baseline

		output = Run(Prefs(Good, Greeted), Game, Touch, "click 160 150", "key Escape", "wait 30", "click 160 66", "wait 200", "screen", "click 160 150", "wait 5", "screen");
		string[] s = Screens(output);
		Assert.DoesNotContain("anim touch_", s[0] + s[1]);
		Assert.True(Vector3.Distance(new Vector3(0, 1.2f, 2.3f), Camera.main.transform.position) > 0.5f);   // the free camera
	}

	[Fact]
	public void TheFreeCameraFollowsDragsWithinItsDistanceAndHeight()
	{
		// From (0, 1.9, 1.52): 280 pixels move it 1.4 m to its right, and it turns back to her.
		Run(Prefs(), Game, Enumerable.Repeat("drag 20 300 300 300 1", 8).ToArray(), Enumerable.Repeat("drag 160 60 160 420 1", 2).ToArray());
		Vector3 p = Camera.main.transform.position;
		Assert.Equal(4, new Vector2(p.x, p.z).magnitude, 3);   // held at 4 m, not 4.24
		Assert.Equal(0.5f, p.y, 3);
		Run(Prefs(), Game, "drag 160 420 160 60 1");
		Assert.Equal(2.75f, Camera.main.transform.position.y, 3);
	}

	[Theory]
	[InlineData(20, false, true)]
	[InlineData(20, true, false)]   // the config names the shaken clips
	[InlineData(-20, false, false)]
	[InlineData(0, false, true)]
	public void HerHeadTurnsToTheCameraInAGoodOrNeutralMoodExceptDuringTheClipsTheConfigNames(int mood, bool shake, bool turns)
	{
		Run(Prefs("GD_Mood=" + mood, Greeted), Game, "drag 100 300 220 300 4", "wait 30", shake ? "tilt 1 0 -1" : "wait", "wait 20");
		Transform head = GameObject.Find("B_Head").transform;
		Vector3 facing = head.rotation * Vector3.up;   // HeadTracking's frame: the head looks along its Y
		Vector3 toCamera = (Camera.main.transform.position - head.position).normalized;
		Assert.Equal(turns, Vector3.Dot(facing, toCamera) > 0.999f);
		if (!turns) Assert.True(Vector3.Distance(facing, Vector3.forward) < 0.001f);   // as the model holds it
	}

	[Fact]
	public void TwentySecondsAfterTheLastHigherFunctionSheWaitsLong()
	{
		// The shake (begin, loop, end: 3.5 s) holds her body; idling starts over after it.
		string output = Run(Prefs(), Game, "tilt 1 0 -1", "wait 670", "screen", "wait 60", "screen", "wait 60", "screen");
		string[] s = Screens(output);
		Assert.Contains("anim idle_", s[0]);
		Assert.Contains("anim ex_long_wait_begin", s[1]);
		Assert.Contains("anim ex_long_wait_loop", s[2]);
	}

	[Fact]
	public void TheDialogDebuggerStepsAroundTheEntriesAndSpeaksTheShownLineWhenSheIsQuiet()
	{
		string output = Run(Prefs(), ToDebugger, "click 86 458", "screen", "click 234 458", "screen", "click 160 458", "wait 120",
			"click 292 458", "click 160 458", "wait 120", "click 28 458", "click 86 458", "click 160 458", "click 234 458", "click 160 458", "wait 3", "screen");
		DialogueSheet sheet = DialogueSheet.Instance();
		int last = sheet.CountEntries() - 1;
		string[] s = Screens(output);
		Assert.Contains("\"Play " + last + "\"", s[0]);   // -1 from 0
		Assert.Contains("label 0 0 320 480 \"" + StringProcessor.ProcessString(sheet.GetEntryByIndex(last).Statement) + "\"", s[0]);
		Assert.Contains("\"Play 0\"", s[1]);              // +1 from the last
		Assert.Contains("label 0 0 320 480 \"Hi! I'm Nicole. So you're Romeo? Nice to finally meet you!\"", s[1]);
		Assert.Contains("\"Play 0\"", s[2]);
		string[] spoken = output.Split('\n').Where(l => l.StartsWith("[log] Speaking line ")).Select(l => l.Substring(20)).ToArray();
		Assert.Equal(new[] { 0, 10, last }.Select(i => sheet.GetEntryByIndex(i).Statement), spoken);
		Assert.Same(sheet.GetEntryByIndex(last), MotorTasks.LastGirlStatement);   // Play 0 came while she spoke
		Assert.DoesNotContain("[error]", output);
	}

	[Fact]
	public void TheDialogDebuggerStaysOpenAfterABreakup()
	{
		string output = Run(Prefs("GD_Score=0", Greeted), Game, "click 96 460", "wait 420", ToDebugger, "wait 60", "screen");
		Assert.Contains("[audio] play audio_game_over", output);
		Assert.Contains("scene 15", PlayerRun.After(output, "[screen]"));   // not sent on to the main menu
	}
}
