// The scene table: what the host builds for each of the 17 scene indices that Loader names.
// Every scene has "Main Camera" with a Camera.
using System;
using UnityEngine;

public static class Scenes
{
	static GameObject Add(string name, params Type[] components)
	{
		GameObject g = new GameObject(name);
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	static TextAsset Data(string name) { return (TextAsset)Resources.Load("specific/data/" + name, typeof(TextAsset)); }

	/// <summary>
	/// Each sound gets its own object, named after the sound and holding an AudioSource.
	/// </summary>
	static void Sounds(params string[] names) { foreach (string n in names) Add(n, typeof(AudioSource)); }

	/// <summary>
	/// The FileParser goes on the processor's own object and reads its data file only at startup.
	/// </summary>
	static void Parser(string id, LineProcessor processor, string file)
	{
		FileParser p = (FileParser)processor.gameObject.AddComponent(typeof(FileParser));
		p.UniqueId = id;
		p.ParseOnlyAtStartup = true;
		p.Processor = processor;
		p.ConfigFile = Data(file);
	}

	// The voice-over sounds the config maps (vomap_N = anim, sound; a numbered set gets 00..02).
	static void VoiceOvers()
	{
		// Reads vomap_0, vomap_1 and so on until the first empty value, so a gap ends the list.
		// The sound is the last comma field: "wave, hello*" adds audio_hello00 to audio_hello02,
		// while a plain name is added only if no object of that name exists yet.
		for (int i = 0; Config.GetString("vomap_" + i).Length > 0; i++)
		{
			string[] def = Config.GetString("vomap_" + i).Split(',');
			string sound = def[def.Length - 1].Trim();
			if (sound.EndsWith("*"))
				for (int n = 0; n < 3; n++) Sounds("audio_" + sound.TrimEnd('*') + "0" + n);
			else if (!GameObject.Find("audio_" + sound)) Sounds("audio_" + sound);
		}
	}

	public static void Build(int level)
	{
		// Every scene gets the camera first; an index outside 0 to 16 gets only the camera.
		Add("Main Camera", typeof(Camera));
		switch (level)
		{
			case 0: Add("Boot", typeof(BootController)); break;
			case 1: Add("Loader", typeof(LoaderController), typeof(LoaderBackgroundImage)); break;
			case 2: Add("MatchMaking", typeof(MatchMakingController)); Sounds("audio__fx_cheat_enabled"); break;
			case 3:
				GameObject g = Add("CharacterGeneration", typeof(GirlGenerationController), typeof(GirlAttributeGenerator));
				((NameSelector)g.AddComponent(typeof(NameSelector))).m_Txt = Data("Names");
				// Three GirlAttribTmp components on the same object, with HudIndex 0, 1 and 2.
				for (int i = 0; i < 3; i++) ((GirlAttribTmp)g.AddComponent(typeof(GirlAttribTmp))).HudIndex = i;
				break;
			case 4:
				Add("Game", typeof(GameController));
				// Adds music_0 to music_9.
				for (int i = 0; i < 10; i++) Sounds("music_" + i);
				Sounds("audio__budspeaker_level20", "audio__fx_achievement_awarded", "audio__fx_cheat_enabled", "audio__fx_level_up", "audio__fx_love_reached", "audio_game_over");
				VoiceOvers();
				break;
			case 5: Add("CharacterEditor", typeof(CharacterEditor)); break;
			case 6: Add("Cutscene", typeof(CutsceneManager), typeof(ImageScroller)); break;
			case 7: Add("UISystemTest", typeof(UISystemTest)); break;
			case 8: Add("Help", typeof(HelpController)); break;
			case 9: Add("Stats", typeof(StatsScreenController)); break;
			case 10: Add("BuyMeMoreInfo", typeof(BuyMeMoreInfoScreenController)); break;
			case 11:
				// A Config parser plus three FileParsers, each processor on an object named after
				// its data file.
				Add("BootParseFiles", typeof(BootParseFilesController));
				((ConfigFileParser)Add("Config", typeof(ConfigFileParser)).GetComponent(typeof(ConfigFileParser))).ConfigFile = Data("Config");
				Parser("Controls", (LineProcessor)Add("Controls", typeof(UIControlFactory)).GetComponent(typeof(UIControlFactory)), "Controls");
				Parser("Activities", (LineProcessor)Add("Activities", typeof(ActivitySheet)).GetComponent(typeof(ActivitySheet)), "Activities");
				Parser("Dialogue", (LineProcessor)Add("Dialogue", typeof(DialogueSheet)).GetComponent(typeof(DialogueSheet)), "Dialogue");
				break;
			case 12:
				((PlayHavenBadge)Add("MainMenu", typeof(MainScreenController), typeof(PlayHavenBadge)).GetComponent(typeof(PlayHavenBadge))).mGUIStyle = new GUIStyle();
				Add("MusicPlayer", typeof(AudioSource), typeof(MusicPlayer));
				break;
			case 13: Add("Achievements", typeof(AchievementsController)); break;
			case 14: Add("Debug", typeof(DebugController)); break;
			case 15: Add("DialogDebugger", typeof(DialogDebugger)); VoiceOvers(); break;
			case 16: Add("Ads", typeof(AdsController)); break;
		}
	}
}
