/*
 * Drives the bear to the level's goal and checks the results screen, its score arithmetic, the
 * leaderboard submit and the title's test form. Each send goes to a free loopback port. Either
 * ScoreServer listens there and records the posted fields, or nothing listens and the send fails.
 * SCORE_URL points the game at that port.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class GoalTests : Play
{
	/// <summary>
	/// Binding to port 0 lets the OS choose an unused loopback port, which is read back from
	/// LocalEndpoint and released at once.
	/// </summary>
	static string FreeUrl()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return $"http://127.0.0.1:{port}/scores/submitbge.php";
	}

	static void DriveToGoal(string url, params string[] before)
	{
		Environment.SetEnvironmentVariable("SCORE_URL", url);
		Level();
		Run(before);
		// 1000 frames with the up arrow held bring the bear to the goal.
		Run("1000 UpArrow");
	}

	[Fact]
	public void ReachingTheGoalShowsTheResultsAndPlayAgainReturnsToTheTitle()
	{
		DriveToGoal(FreeUrl());
		Assert.Equal((0, 4), (GlobalStatic.playmode, GlobalStatic.cam));
		// The Red bear keeps 500 life and 750 ammo, each counted ×10, so the total is 0 + 5000 +
		// 7500 + 2810 + 0 + 500 + 500 = 16310.
		Assert.Equal(new[] { "RESULTS =", "Base Score:", "0", "Extra Health:", "+5000", "Spare Ammo:", "+7500", "Spare Time:", "+2810",
			"Zenny Earned:", "+0", "BONUSES =", "No Damage:", "+500", "Zero Aggression:", "+500", "TOTAL SCORE:", "16310",
			"[Enter Your Name]", "<Submit to Leaderboard?>", "<Play Again?>" }, GUI.screen.GetRange(0, 21));
		Run("click Play Again?", "1");
		Assert.Equal("scnTitle", Engine.SceneName);
	}

	[Fact]
	public void SpentAmmoLosesTheZeroAggressionBonus()
	{
		DriveToGoal(FreeUrl(), "1 Z", "1");
		// One shot leaves 749 ammo, so spare ammo is 749 × 10 = 7490 and the zero-aggression bonus
		// is lost.
		Assert.Contains("+7490", GUI.screen);
		Assert.DoesNotContain("Zero Aggression:", GUI.screen);
	}

	[Fact]
	public void SubmitSendsTheScoreAndSavesTheNameForTheNextStart()
	{
		string url = FreeUrl();
		var received = new StringWriter();
		using HttpListener server = ScoreServer.Listen(url, TextWriter.Synchronized(received));
		DriveToGoal(url);
		Run("type Bob", "click Submit to Leaderboard?", "1");
		Assert.Equal("player=Bob bgescore=16310 legit=LEGIT_CODE_PLACEHOLDER color=Red", received.ToString().Trim());
		Assert.Contains("Your Score Has Been Sent", GUI.screen);
		// The typed name is saved as the second line of blumebear.txt in the test's own folder,
		// and the next run to the goal shows it in brackets.
		Assert.Equal("Bob", File.ReadAllLines("blumebear.txt")[1]);
		Run("click Go to Leaderboard");
		Assert.Contains("OpenURL http://games.example/?sp=scores/blumebear", Out.ToString());
		DriveToGoal(url);
		Assert.Contains("[Bob]", GUI.screen);
	}

	[Fact]
	public void FailedSendPrintsItsErrorAndOffersSubmitAgain()
	{
		DriveToGoal(FreeUrl());
		Run("type Bob", "click Submit to Leaderboard?", "1");
		// Nothing listens on this port, so the send fails and its error goes to Out.
		Assert.Contains("Connection refused", Out.ToString());
		Assert.Contains("<Submit to Leaderboard?>", GUI.screen);
	}

	[Fact]
	public void TestFormSendsItsFields()
	{
		string url = FreeUrl();
		var received = new StringWriter();
		using HttpListener server = ScoreServer.Listen(url, TextWriter.Synchronized(received));
		Environment.SetEnvironmentVariable("SCORE_URL", url);
		Game.Start();
		Run("click Red (Attack)", "type Tester", "type 1234", "click Submit", "1");
		// These are the three fields that the title's test form posts.
		Assert.Equal("player=Tester bgescore=1234 legit=YOUR_LEGIT_KEY", received.ToString().Trim());
		Assert.Contains("Test ok", Out.ToString());
	}
}
