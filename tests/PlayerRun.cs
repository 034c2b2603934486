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

	public static string NewPrefs() { return Path.GetTempFileName(); }
}
