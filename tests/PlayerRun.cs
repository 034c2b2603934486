using System.IO;

// Runs the player on a script, as ./play does without the ad server, and returns what it printed.
public static class PlayerRun
{
	public static string Run(string prefsFile, params string[] commands)
	{
		StringWriter output = new StringWriter();
		new Player(output, prefsFile, 1).Run(new StringReader(string.Join("\n", commands)));
		return output.ToString();
	}

	// A prefs file holding the given lines ("int<TAB>key<TAB>value").
	public static string NewPrefs(params string[] lines)
	{
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, lines);
		return file;
	}

	// What follows the last occurrence of marker.
	public static string After(string output, string marker) { return output.Substring(output.LastIndexOf(marker)); }
}
