// Stand-in for the game's ad control server (appcontrol.example) and upsell control server
// (upsell-control.example). The game reaches it as an HTTP proxy (http_proxy), so requests come in
// absolute form and are routed by their path alone.
//   POST /getconfig             the posted adpoint's block from the offers file (key = value lines)
//   GET  /offers/NAME.png       the blank offer.png
//   GET  /displayed?offerid=ID  printed, answered 200
//   GET  /clicked?offerid=ID    printed, answered 200
//   GET  /levelcheck            the upsell level: ADSERVER_UPSELL_LEVEL, default 3
// Usage: AdServer --urls http://127.0.0.1:PORT   (ADSERVER_OFFERS names another offers file)
using System.Collections.Concurrent;

public static class AdServer
{
	public static void Main(string[] args) => Create(args, Console.Out).Run();

	public static WebApplication Create(string[] args, TextWriter output)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();

		string offersFile = Environment.GetEnvironmentVariable("ADSERVER_OFFERS");
		if (string.IsNullOrEmpty(offersFile)) offersFile = Path.Combine(AppContext.BaseDirectory, "offers.txt");
		string level = Environment.GetEnvironmentVariable("ADSERVER_UPSELL_LEVEL");
		if (string.IsNullOrEmpty(level)) level = "3";
		ConcurrentDictionary<string, int> served = new ConcurrentDictionary<string, int>();
		void Print(string line) { lock (output) { output.WriteLine("[adserver] " + line); output.Flush(); } }

		app.MapPost("/getconfig", async (HttpRequest request) =>
		{
			string adpoint = (await request.ReadFormAsync())["adpoint"].ToString();
			List<string> blocks = ReadBlocks(offersFile, adpoint);
			Print("getconfig adpoint=" + adpoint);
			if (blocks.Count == 0) return "";
			int n = served.AddOrUpdate(adpoint, 0, (_, i) => i + 1);
			return blocks[n % blocks.Count];
		});
		app.MapGet("/offers/{name}.png", () => Results.File(Path.Combine(AppContext.BaseDirectory, "offer.png"), "image/png"));
		app.MapGet("/displayed", (string offerid) => { Print("displayed offerid=" + offerid); return ""; });
		app.MapGet("/clicked", (string offerid) => { Print("clicked offerid=" + offerid); return ""; });
		app.MapGet("/levelcheck", () => { Print("levelcheck level=" + level); return level; });
		return app;
	}

	// The blocks for one adpoint: the lines after each "[adpoint]" line, without comments.
	static List<string> ReadBlocks(string file, string adpoint)
	{
		List<string> blocks = new List<string>();
		string current = null;
		foreach (string raw in File.ReadAllLines(file))
		{
			string line = raw.Trim();
			if (line.StartsWith('[') && line.EndsWith(']'))
			{
				if (current != null) blocks.Add(current);
				current = line[1..^1].Trim() == adpoint ? "" : null;
			}
			else if (current != null && line.Length > 0 && !line.StartsWith("//"))
				current += line + "\n";
		}
		if (current != null) blocks.Add(current);
		return blocks;
	}
}
