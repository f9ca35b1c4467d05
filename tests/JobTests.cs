using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/JOBS.md, then the rules they rest on. Each starts from a clean state and
/// acts through the example's actions; the console holds what the stand-ins print.
/// </summary>
public class JobTests
{
	readonly StringWriter console = new();

	public JobTests()
	{
		Console.SetOut(console);
		Engine.Reset();
		GameStat.adsCounter = 0;
		LevelsScript.adsCounter = 0;
	}

	const int MainMenu = 11, VehicleSelection = 12, LevelSelection = 13;

	static void Play(params string[] actions)
	{
		foreach (var action in actions) Host.Run(action);
	}

	static void Deliver() => Play("stay stop_point 400", "reach abc", "stay destination 400", "reach sitting");

	static string Scene => Application.loadedLevelName;
	static bool Shown(string name) => Host.Find(name).activeInHierarchy;
	static string Text(string name) => Host.Find(name).GetComponent<Text>().text;
	static float Fill(string name) => Host.Find(name).GetComponent<Image>().fillAmount;

	/// <summary>What was printed since the last call.</summary>
	string Said()
	{
		string text = console.ToString();
		console.GetStringBuilder().Clear();
		return text;
	}

	[Fact]
	public void Splash_loads_the_main_menu_after_three_seconds()
	{
		Host.Start();
		Play("wait 2.9");
		Assert.Equal("splash", Scene);
		Play("wait 0.1");
		Assert.Equal("Main menu", Scene);
	}
}
