// The host example: builds each scene (Scenes), runs frames, reads commands one a line (from a
// script file or standard input) and prints the screen. Usage:
//   Player [--prefs FILE] [--seed N] [SCRIPT]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using EngineHost;
using UnityEngine;

public class Player
{
	readonly TextWriter output;

	/// <summary>
	/// Host's members are static, so Reset comes first, and the output, scene builder and prefs
	/// file are all in place before scene 0 is loaded.
	/// </summary>
	public Player(TextWriter output, string prefsFile, int? seed)
	{
		this.output = output;
		Host.Reset();
		Host.Output = output;
		Host.BuildScene = Scenes.Build;
		Host.SetPrefsFile(prefsFile);
		if (seed.HasValue) Host.Seed(seed.Value);
		Host.LoadScene(0);
	}

	public static int Main(string[] args)
	{
		string prefs = null, script = null;
		int? seed = null;
		for (int i = 0; i < args.Length; i++)
		{
			// --prefs and --seed each consume the next argument, so a trailing flag with no value
			// throws. Any other argument is taken as the script path, and the last one wins.
			if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--seed") seed = int.Parse(args[++i], CultureInfo.InvariantCulture);
			else script = args[i];
		}
		// Writes are not flushed one by one; Run flushes after each command and once more at the
		// end.
		StreamWriter stdout = new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = false };
		Player p = new Player(stdout, prefs, seed);
		p.Run(script != null ? new StreamReader(script) : Console.In);
		return 0;
	}

	// Runs every command; the prefs are saved at the end of the run.
	public void Run(TextReader input)
	{
		string line;
		// Stops on a quit requested by the game, on end of input, or on a quit command; EndRun
		// runs after any of the three.
		while (!Host.QuitRequested && (line = input.ReadLine()) != null)
		{
			if (!Command(line.Trim())) break;
			output.Flush();
		}
		Host.EndRun();
		output.Flush();
	}

	void Frame()
	{
		// Once quit is requested, later frames do nothing, so only the frame that requested it
		// prints "[quit]". An exception thrown in a frame is reported and the run goes on.
		if (Host.QuitRequested) return;
		try { Host.RunFrame(); }
		catch (Exception e) { Host.ReportException(e); }
		if (Host.QuitRequested) output.WriteLine("[quit]");
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// One command; false ends the run.
	public bool Command(string line)
	{
		// A null separator splits on any whitespace. A missing or non-numeric argument throws
		// while the command is parsed, outside Frame's catch, so the exception leaves Run.
		string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return true;
		switch (a[0])
		{
			case "wait":
				// With no count, one frame runs; 0 or a negative count runs none.
				for (int n = a.Length > 1 ? int.Parse(a[1]) : 1; n > 0; n--) Frame();
				break;
			// Three frames: one pressed, one released, then one more with the button up.
			case "click":
				Host.SetMouse(F(a[1]), F(a[2]), true); Frame();
				Host.SetMouse(F(a[1]), F(a[2]), false); Frame();
				Frame();
				break;
			case "press": Host.SetMouse(F(a[1]), F(a[2]), true); Frame(); break;
			case "move": Host.SetMouse(F(a[1]), F(a[2]), Input.GetMouseButton(0)); Frame(); break;
			// SetMouse takes y counted from the top, so the stored bottom-up position is flipped
			// back; the pointer stays where the last command left it.
			case "release": Host.SetMouse(Input.mousePosition.x, UnityEngine.Screen.height - Input.mousePosition.y, false); Frame(); break;
			case "drag":
				// Argument order is x1 y1 x2 y2 steps. "drag 0 0 100 0 4" presses at x 0, moves
				// through x 25, 50, 75 and 100 with the button held, then releases at 100: six
				// frames in all.
				int steps = Math.Max(1, int.Parse(a[5]));
				Host.SetMouse(F(a[1]), F(a[2]), true); Frame();
				for (int i = 1; i <= steps; i++) { Host.SetMouse(F(a[1]) + (F(a[3]) - F(a[1])) * i / steps, F(a[2]) + (F(a[4]) - F(a[2])) * i / steps, true); Frame(); }
				Host.SetMouse(F(a[3]), F(a[4]), false); Frame();
				break;
			case "key": Host.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Frame(); break;
			// Takes the raw text after "type", so inner spacing survives the split; Run has
			// trimmed the line, so it starts with the command word.
			case "type": Host.SetTyped(line.Substring(4).TrimStart()); Frame(); break;
			case "tilt": Host.SetAcceleration(new Vector3(F(a[1]), F(a[2]), F(a[3]))); Frame(); break;
			case "screen": Screen(); break;
			case "quit": return false;
			default: output.WriteLine("[warning] unknown command: " + line); break;
		}
		return true;
	}

	/// <summary>
	/// Rounds half to even: 2.5 prints 2, while 3.5 prints 4.
	/// </summary>
	static string N(float f) { return Mathf.RoundToInt(f).ToString(CultureInfo.InvariantCulture); }

	// What the last frame showed: UI mesh quads, GUIText, the GUI calls, models and animations.
	void Screen()
	{
		output.WriteLine("[screen] frame " + Time.frameCount + " scene " + Host.LoadedLevel);
		Camera cam = Camera.main;
		// The list is taken once, so every group below reads the same set of active objects. The
		// groups print in a fixed order: quads, texts, GUI calls, models, animations.
		var shown = Host.Objects().Where(g => g.activeInHierarchy).ToList();
		foreach (GameObject g in shown)
		{
			MeshFilter mf = (MeshFilter)g.GetComponent(typeof(MeshFilter));
			Renderer r = g.renderer;
			if (mf == null || r == null || !r.enabled || cam == null) continue;
			Vector3[] v = mf.mesh.vertices;
			Matrix4x4 m = g.transform.localToWorldMatrix;
			Texture tex = r.material != null ? r.material.mainTexture : null;
			// Each run of four vertices is one quad, with v[i] as its top-left and v[i+3] as its
			// bottom-right corner; fewer than four leftover vertices print nothing.
			for (int i = 0; i + 3 < v.Length; i += 4)
			{
				Vector3 tl = cam.WorldToScreenPoint(m.MultiplyPoint3x4(v[i])), br = cam.WorldToScreenPoint(m.MultiplyPoint3x4(v[i + 3]));
				// With a screen height of 480, corners at screen y 400 and 300 print y 80 and
				// height 100.
				output.WriteLine("quad " + N(tl.x) + " " + N(UnityEngine.Screen.height - tl.y) + " " + N(br.x - tl.x) + " " + N(tl.y - br.y) + " " + (tex != null ? tex.name : "null"));
			}
		}
		foreach (GameObject g in shown)
		{
			GUIText t = g.guiText;
			if (t == null || !t.enabled) continue;
			Vector3 p = g.transform.position;
			// The position is a 0 to 1 screen fraction plus a pixel offset. For example, a width
			// of 320, x of 0.5 and offset of 10 give 170.
			output.WriteLine("text " + N(p.x * UnityEngine.Screen.width + t.pixelOffset.x) + " " + N(UnityEngine.Screen.height - (p.y * UnityEngine.Screen.height + t.pixelOffset.y)) + " \"" + t.text.Replace("\n", "\\n") + "\"");
		}
		foreach (string d in Host.Drawn) output.WriteLine(d);
		foreach (GameObject g in shown)
		{
			SkinnedMeshRenderer s = (SkinnedMeshRenderer)g.GetComponent(typeof(SkinnedMeshRenderer));
			if (s == null || !s.enabled) continue;
			Color c = s.material != null ? s.material.color : Color.white;
			Texture tex = s.material != null ? s.material.mainTexture : null;
			// A model with no material prints as white, (255,255,255).
			output.WriteLine("model " + g.name + " " + (tex != null ? tex.name : "null") + " (" + N(c.r * 255) + "," + N(c.g * 255) + "," + N(c.b * 255) + ")");
		}
		foreach (GameObject g in shown)
		{
			Animation an = g.animation;
			if (an == null) continue;
			foreach (AnimationState st in an) if (st.enabled) output.WriteLine("anim " + st.name + " " + st.time.ToString("0.00", CultureInfo.InvariantCulture));
		}
		output.WriteLine("[end]");
	}
}
