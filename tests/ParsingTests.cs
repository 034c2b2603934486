/*
 * Exercises the game's data parsers by handing them in-memory TextAssets and then checking what
 * they stored or return. The constructor clears PlayerPrefs, seeds the engine host with 7 and
 * creates one GameObject that every test adds its components to. Parse attaches a fresh FileParser
 * to that object, points it at a LineProcessor and the text, and calls Start directly. Parallel
 * test runs are turned off for the whole assembly, and these tests touch PlayerPrefs and the
 * static VOPlayer mapping list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The data formats of Resources/specific/data, read through the game's own parsers.
public class ParsingTests : System.IDisposable
{
	/// <summary>
	/// Every GameObject made through Make goes here, so that Dispose can destroy each one after the
	/// test.
	/// </summary>
	readonly List<GameObject> made = new List<GameObject>();
	readonly GameObject go;

	public ParsingTests()
	{
		PlayerPrefs.DeleteAll();
		// A fixed seed makes the random picks in the NameSelector and VOPlayer tests repeat from
		// run to run.
		EngineHost.Host.Seed(7);
		go = Make("parsing");
	}

	public void Dispose()
	{
		foreach (GameObject g in made) Object.DestroyImmediate(g);
		PlayerPrefs.DeleteAll();
	}

	GameObject Make(string name) { GameObject g = new GameObject(name); made.Add(g); return g; }

	static TextAsset Text(string name, string text) { return new TextAsset { name = name, bytes = Encoding.UTF8.GetBytes(text) }; }

	// A tab-separated row of `width` columns with `cells` from column 1 on (null is a blank cell).
	static string Row(int width, params string[] cells)
	{
		string[] c = new string[width];
		// Cells start at index 1, so column 0 stays null and joins as an empty string. For
		// example, Row(4, "a", "b") gives "\ta\tb\t". More than width - 1 cells makes CopyTo
		// throw.
		cells.CopyTo(c, 1);
		return string.Join("\t", c);
	}

	void Parse(LineProcessor processor, string text)
	{
		// A new FileParser is added on each call, and Start runs at once rather than waiting for
		// Unity to call it.
		FileParser parser = go.AddComponent<FileParser>();
		parser.Processor = processor;
		parser.ConfigFile = Text("data", text);
		parser.Start();
	}

	[Fact]
	public void ConfigFileParser_StoresNumbersAsIntsAndTextAsStrings()
	{
		ConfigFileParser parser = go.AddComponent<ConfigFileParser>();
		// The input holds a comment line, a blank line, a padded key, a decimal value and a value
		// that itself contains " = ". The asserts expect trimmed keys, the value split at the
		// first '=', and 2.5 stored as the int 2.
		parser.ConfigFile = Text("Config", "// skipped = 1\n\n game_type = 2 \nscale = 2.5\ntitle = Date = Night\r\n");
		parser.Start();

		Assert.Equal(2, Config.GetInt("game_type"));
		Assert.Equal(2, Config.GetInt("scale"));             // rounded half to even
		Assert.Equal("", Config.GetString("game_type"));     // a number is not kept as text
		Assert.Equal("Date = Night", Config.GetString("title"));
		Assert.False(PlayerPrefs.HasKey("conf_// skipped"));
	}

	[Fact]
	public void ActivitySheet_KeepsValidRowsAndRefusesHeaderAndRowsWithoutPoints()
	{
		// Columns 1..35: parent, group, level, 3 moods, title, renew turns, 10 points, 5 dialogue
		// points, then anims, money, texts, cutscene, stats id, special.
		string[] valid = { "x", null, "2", "x", null, "x", "Dance", "3",
			"1", "2", "3", "4", "5", "6", "7", "8", "9", "-10", "1", "2", "3", "4", "5",
			"dance", "x", "sulk", null, "-20", "Yay", "Boo", null, null, null, "dance", null };
		// The copy changes the title and blanks the fifth point cell (index 12). The sheet is
		// expected to refuse both this row and the header row.
		string[] noPoints = (string[])valid.Clone();
		noPoints[6] = "Skate";
		noPoints[12] = null;
		string header = Row(36, Enumerable.Range(1, 35).Select(i => "Column" + i).ToArray());

		ActivitySheet sheet = go.AddComponent<ActivitySheet>();
		Parse(sheet, header + "\n" + Row(36, valid) + "\n" + Row(36, noPoints) + "\n");

		Assert.Equal(1, sheet.Count());
		ActivityDef a = sheet.GetActivityByIndex(0);
		Assert.Equal("Dance", a.Title);
		Assert.Equal(1, a.TypeMask);
		Assert.Equal(2, a.Level);
		// Mood cells "x", blank, "x" set bits 0 and 2, so MoodMask is 1 + 4 = 5.
		Assert.Equal(5, a.MoodMask);
		Assert.Equal(3, a.RenewTurns);
		Assert.Equal(new object[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, -10 }, Enumerable.Range(0, 10).Select(i => a.Points[i]));
		Assert.Equal(-20, a.MoneyChange);
		Assert.True(a.AnimPositive_DoSpeech);
		Assert.False(a.AnimNegative_DoSpeech);
		// ProcessLine returns whether the row was accepted, so refused rows can be checked one by
		// one.
		Assert.False(sheet.ProcessLine(header));
		Assert.False(sheet.ProcessLine(Row(36, noPoints)));
	}

	[Fact]
	public void DialogueSheet_FindsEntriesByMoodTypeAndLevel()
	{
		// Columns 1..25: 6 types, start level, end level, 7 moods, statement, 5 emotes, 4 anims.
		string[] emotes = { "1", "0", "-1", "2", "0" };
		string[] Entry(int type, string start, string end, int mood, string text)
		{
			// Indices here are shifted one column right by Row, giving the type cell at 1..6, the
			// levels at 7 and 8, the mood at 9..15 and the statement at 16.
			string[] c = new string[25];
			c[type] = "x"; c[6] = start; c[7] = end; c[8 + mood] = "x"; c[15] = text;
			emotes.CopyTo(c, 16);
			return c;
		}
		DialogueSheet sheet = go.AddComponent<DialogueSheet>();
		foreach (string[] row in new[] {
			Entry(0, null, null, 0, "Hello"),
			Entry(1, "3", "5", 1, "Nice to see you"),
			Entry(0, "6", null, 1, "Again?"),
			Entry(0, null, null, 0, "   ") })               // no statement: refused
			sheet.ProcessLine(Row(26, row));

		Assert.Equal(3, sheet.CountEntries());
		// The query takes the mood and the type counted from 1, then the level. Entry(1, "3", "5",
		// 1, …) is therefore found with (2, 2, 4), and blank level cells leave "Hello" open at
		// level 1.
		Assert.Equal("Hello", sheet.GetEntryWithParameters(1, 1, 1, false).Statement);
		Assert.Equal("Nice to see you", sheet.GetEntryWithParameters(2, 2, 4, false).Statement);
		Assert.Equal(0, sheet.CountEntriesWithParameters(2, 2, 2, false));   // before start level
		Assert.Equal(0, sheet.CountEntriesWithParameters(2, 2, 6, false));   // after end level
		// A start level of 6 with a blank end level matches level 9 but not level 5.
		Assert.Equal("Again?", sheet.GetEntryWithParameters(2, 1, 9, false).Statement);
		Assert.Equal(0, sheet.CountEntriesWithParameters(2, 1, 5, false));
		Assert.Equal(2, sheet.CountEntriesWithParameters(3, 3, 4, false));
		Assert.Null(sheet.GetEntryWithParameters(4, 1, 1, false));
	}

	[Fact]
	public void UIControlFactory_BuildsControlsIncludingInheritedTypes()
	{
		UIControlFactory factory = go.AddComponent<UIControlFactory>();
		// "@tex_size" sets the atlas size that UVs are divided by. Each "name =" begins a control,
		// and "type = base_button" takes the fields of the control defined earlier.
		Parse(factory, string.Join("\n",
			"@tex_size = (256,256)",
			"name = base_button", "type = Button", "size = (64,32)", "uvs_normal = (128,64)",
			"name = ok_button", "type = base_button", "iphone_pos = (10,20)",
			"name = info", "type = TextWithBackground", "text = Hello", "line_length = 12"));

		UIControl_Button ok = Assert.IsType<UIControl_Button>(factory.CreateControl("ok_button"));
		Assert.Equal("ok_button", ok.GetName());
		Assert.Equal(new Vector2(64, 32), ok.GetSize());
		Assert.Equal(new Vector2(10, 20), ok.GetPos());
		// uvs_normal (128,64) over the 256 atlas gives a min of (0.5, 0.25). Adding the size
		// (64,32) gives a max of (192/256, 96/256) = (0.75, 0.375).
		Assert.Equal(new Vector2(0.5f, 0.25f), ok.UVMin());
		Assert.Equal(new Vector2(0.75f, 0.375f), ok.UVMax());
		Assert.Equal("Hello", Assert.IsType<UIControl_TextWithBackground>(factory.CreateControl("info")).GetText());
		Assert.Null(factory.CreateControl("missing"));
	}

	[Fact]
	public void ControlsFile_TraitGaugeShowsItsValueAsAFrameOfTheAtlas()
	{
		UIControlFactory factory = go.AddComponent<UIControlFactory>();
		// This reads the game's real Controls file from Resources instead of inline text.
		Parse(factory, ((TextAsset) Resources.Load("specific/data/Controls")).text);
		UIControl_Sprite gauge = Assert.IsType<UIControl_Sprite>(factory.CreateControl("CharacterInfo_Gauge"));
		Vector2 empty = gauge.UVMin();
		gauge.SetFrame(3);
		// Frame 3 moves the UV down 36 pixels of a 512 atlas, which is 12 pixels per frame, and
		// the frame itself is 12 pixels tall.
		Assert.Equal(empty.y + 36f / 512, gauge.UVMin().y, 5);
		Assert.Equal(gauge.UVMin().y + 12f / 512, gauge.UVMax().y, 5);
	}

	[Fact]
	public void NameSelector_PicksOnlyNamesWithTheGroupBit()
	{
		NameSelector selector = go.AddComponent<NameSelector>();
		// The second field is a group bitmask, so Maria's 5 (1 | 4) puts her in groups 1 and 4.
		// The blank line adds no name.
		selector.m_Txt = Text("names", "Anna\t1\r\nKeisha\t2\r\n\r\nMaria\t5\r\nMei\t8\r\n");
		// Fifty seeded picks gathered into a set show every name the group can yield.
		HashSet<string> Picks(int group) { return new HashSet<string>(Enumerable.Range(0, 50).Select(_ => selector.PickName(group))); }

		Assert.Equal(new[] { "Anna", "Maria" }, Picks(1).OrderBy(n => n));
		Assert.Equal(new[] { "Keisha" }, Picks(2));
		Assert.Equal(new[] { "Maria" }, Picks(4));
		Assert.Equal(new[] { "Mei" }, Picks(8));
		// No name carries bit 16, and the result is then an empty string.
		Assert.Equal("", selector.PickName(16));
	}

	[Fact]
	public void VOPlayer_MakesRandomMappingForStarAndSimpleOtherwise()
	{
		// These objects carry the "audio_" prefix on the sound names that the "vo_kiss*" pattern
		// is expected to find.
		Make("audio_vo_kiss00");
		Make("audio_vo_kiss01");
		// The mapping list is static, so it is reset here before the test adds two definitions.
		VOPlayer.m_VOMappings = new UnityScript.Lang.Array();
		VOPlayer.InitialiseDef("kiss, vo_kiss*");
		// Spaces around the animation and sound names are trimmed.
		VOPlayer.InitialiseDef("wave , vo_hello ");

		RandomVOMapping random = Assert.IsType<RandomVOMapping>(VOPlayer.m_VOMappings[0]);
		Assert.Equal("kiss", random.AnimName());
		Assert.Equal(new[] { "vo_kiss00", "vo_kiss01" },
			Enumerable.Range(0, 50).Select(_ => random.GetSoundName()).Distinct().OrderBy(s => s));
		SimpleVOMapping simple = Assert.IsType<SimpleVOMapping>(VOPlayer.m_VOMappings[1]);
		Assert.Equal("wave", simple.AnimName());
		Assert.Equal("vo_hello", simple.GetSoundName());
		Assert.Equal(2, VOPlayer.m_VOMappings.length);
	}

	[Theory]
	[InlineData("the quick brown fox jumps over the lazy dog", "the quick\nbrown fox\njumps over\nthe lazy\ndog")]
	[InlineData("aaaa bbbb\ncccc dddd eeee", "aaaa bbbb\ncccc dddd\neeee")]   // a newline restarts the count
	[InlineData("abcdefghijklmno pq", "abcdefghijklmno\npq")]                  // a long word breaks at its end
	[InlineData("short text", "short text")]
	public void AddLineBreaks_WrapsAtTheLineLength(string text, string wrapped)
	{
		// With 10 characters per line, "the quick" (9) fits, but adding " brown" would make 15, so
		// the break goes before "brown".
		UIControl_TextWithBackground control = new UIControl_TextWithBackground();
		control.Setup(new UIControlDef { CharsPerLine = 10, has_CharsPerLine = true });
		Assert.Equal(wrapped, control.AddLineBreaks(text));
	}
}
