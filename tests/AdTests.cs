/*
 * Each test starts an in-process AdServer on a free loopback port, launches the built Player.dll
 * as a child process and feeds it a command script on standard input that ends with quit. The
 * player's output and the server's log are joined into one string, and the tests assert on the
 * tagged lines both sides write ([adserver], [ad], [url], [scene] and screen dumps), and in one
 * case on the saved prefs file. What the server answers is chosen through environment variables
 * set before it is created.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Xunit;

// Ads, the upsell level and the badge: the player in its own process (fresh static state) with
// http_proxy pointing at the AdServer stand-in hosted here.
public class AdTests
{
	static string Play(string offers, string level, string prefs, params string[] commands)
	{
		// Set before AdServer.Create; passing null deletes the variable from this process's
		// environment.
		System.Environment.SetEnvironmentVariable("ADSERVER_OFFERS", offers == null ? null : Path.Combine(AppContext.BaseDirectory, offers));
		System.Environment.SetEnvironmentVariable("ADSERVER_UPSELL_LEVEL", level);
		StringWriter server = new StringWriter();
		// Port 0 lets the system pick a free port; after StartAsync, app.Urls holds the bound
		// address that becomes the child's proxy.
		WebApplication app = AdServer.Create(new[] { "--urls", "http://127.0.0.1:0" }, server);
		app.StartAsync().Wait();
		try
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll") + " --prefs " + prefs + " --seed 2")
				{ RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
			start.Environment["http_proxy"] = app.Urls.First();
			start.Environment.Remove("no_proxy");
			start.Environment.Remove("NO_PROXY");
			using Process player = Process.Start(start);
			// All commands go in at once and stdin is closed, so the trailing quit ends the run
			// and ReadToEnd returns once the player's output closes.
			player.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
			player.StandardInput.Close();
			string output = player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			// server is the StringWriter the AdServer logs to, so its lines follow the player's
			// output.
			return output + server;
		}
		finally { app.StopAsync().Wait(); }
	}

	/// <summary>
	/// Prefs seeded from partner.txt beside the test binaries; the returned value is used as the
	/// prefs file path.
	/// </summary>
	static string Partner() { return PlayerRun.NewPrefs(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "partner.txt"))); }

	[Fact]
	public void TheInitialOfferIsShownClickedAndClosed()
	{
		string output = Play("offers-initial.txt", null, PlayerRun.NewPrefs(), "wait 40", "screen", "click 200 300", "wait 10", "click 70 35", "wait 2", "screen");
		Assert.Contains("quad 0 0 320 480 downloaded", output);
		Assert.Contains("[adserver] displayed offerid=initial-1", output);
		Assert.Contains("[url] http://store.example/initial-offer", output);
		Assert.Contains("[adserver] clicked offerid=initial-1", output);
		Assert.DoesNotContain("downloaded", PlayerRun.After(output, "[screen]"));
		Assert.Contains("\"Match Making\"", PlayerRun.After(output, "[screen]"));
		Assert.DoesNotContain("[error]", output);
	}

	[Fact]
	public void APlayHavenBurstReplacesTheInitialOfferAndMoreAppsHidesTheBadge()
	{
		string output = Play("offers-burst.txt", null, PlayerRun.NewPrefs(), "wait 40", "screen", "click 160 446", "wait 15", "screen");
		Assert.Contains("[ad] PlayHaven content request: burst", output);
		Assert.DoesNotContain("downloaded", output.Substring(output.IndexOf("[screen]")));
		Assert.Contains("label 210 425 35 35 \"3\"", output);
		Assert.Contains("[ad] PlayHaven content request: more_games", output);
		Assert.DoesNotContain("\"3\"", PlayerRun.After(output, "[screen]"));
	}

	[Fact]
	public void EachInterstitialKindOnTheWayIntoTheGame()
	{
		string[] toGame = { "click 160 66", "wait 5" }, back = { "wait 60", "click 40 16", "wait 30" };
		string prefs = Partner();
		string output = Play(null, "7", prefs, new[] { "wait 40" }.Concat(toGame).Concat(new[] { "screen", "wait 5", "click 80 456", "wait 100", "click 240 456" }).Concat(back)
			.Concat(toGame).Concat(new[] { "wait 100", "click 240 456" }).Concat(back).Concat(toGame).Concat(new[] { "wait 40" }).ToArray());
		Assert.Contains("[scene] 16", output);
		Assert.Contains("quad 0 0 320 480 downloaded", output);
		Assert.Contains("[url] http://store.example/interstitial", output);
		Assert.Contains("[adserver] clicked offerid=interstitial-1", output);
		Assert.Contains("[ad] iAd banner shown", output);
		Assert.Contains("[ad] iAd banner hidden", output);
		Assert.Contains("[ad] PlayHaven content request: interstitial", output);
		Assert.Equal(4, output.Split("getconfig adpoint=Interstitial").Length - 1);   // a new one each time
		// One [scene] 4 line per toGame, and toGame appears three times in the command list.
		Assert.Equal(3, output.Split("[scene] 4").Length - 1);
		Assert.Contains("[adserver] levelcheck level=7", output);
		// The upsell level 7 given to the server ends up saved as an int pref, in the
		// tab-separated format the PlayerPrefs stub writes.
		Assert.Contains("int\tmvupselllevel\t7", File.ReadAllText(prefs));
	}
}
