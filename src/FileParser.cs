using UnityEngine;

[System.Serializable()]
public class FileParser : MonoBehaviour
{
	public TextAsset ConfigFile;
	public TextAsset ConfigFile2;
	public TextAsset ConfigFile3;
	public TextAsset ConfigFile4;
	public TextAsset ConfigFile5;
	public TextAsset ConfigFile6;

	public LineProcessor Processor;
	
	public string UniqueId;
	public bool ParseOnlyAtStartup;

	/// <summary>
	/// Files are parsed in order 1 to 6, so a later file overwrites a key set by an earlier one.
	/// </summary>
	public virtual void Start ()
	{
		if (ConfigFile != null)
			ParseFile(ConfigFile);

		if (ConfigFile2 != null)
			ParseFile(ConfigFile2);

		if (ConfigFile3 != null)
			ParseFile(ConfigFile3);

		if (ConfigFile4 != null)
			ParseFile(ConfigFile4);
		if (ConfigFile5 != null)
			ParseFile(ConfigFile5);
		if (ConfigFile6 != null)
			ParseFile(ConfigFile6);

		// Processor must be set before Start runs, or this throws.
		Processor.FinishedLoading();
	}

	public virtual void ParseFile(TextAsset file)
	{
		string text = file.text;
		string filename = file.name;

		ParseText(text, filename);

		// The parsed flag is kept in PlayerPrefs, so it persists between runs until the key is
		// cleared.
		PlayerPrefs.SetInt("___ParsedConfigFile" + UniqueId, 1);
	}

	public virtual void ParseText(string text, string filename)
	{
		ParseLines(text, Processor.ProcessLine, Processor.ProcessFloat, Processor.ProcessString);
	}

	/// <summary>
	/// The one reader of the data files, shared with Advert. Blank lines and "//" comments are
	/// skipped; any other line is first offered to lineHandler, and only a line it refuses is read
	/// as "key = value" (a refused line without "=" is dropped).
	/// </summary>
	public static void ParseLines(string text, System.Func<string, bool> lineHandler, System.Func<string, float, bool> floatHandler, System.Func<string, string, bool> stringHandler)
	{
		foreach (string line in text.Split('\r', '\n'))
		{
			string trimmed = line.Trim();
			if (trimmed.Length == 0 || trimmed.StartsWith("//") || lineHandler(line))
				continue;

			int eq = trimmed.IndexOf('=');
			if (eq < 0)
				continue;

			string key = trimmed.Substring(0, eq).Trim();
			string value = trimmed.Substring(eq + 1).Trim();
			float number;
			if (float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
				floatHandler(key, number);
			else
				stringHandler(key, value);
		}
	}
	
	public virtual void CheckParsed()
	{
		if(PlayerPrefs.GetInt("___ParsedConfigFile" + UniqueId) != 1)
			Start();
	}

	public virtual void Update()
	{
		// Unless ParseOnlyAtStartup is set, every frame checks the flag and re-parses all files
		// once it is cleared.
		if(!ParseOnlyAtStartup)
			CheckParsed();
	}
}
