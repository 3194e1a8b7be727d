using System;
using System.IO;
using UnityEngine;

/// <summary>Starts the example's scene on a fresh stand-in and drives it with typed lines.</summary>
public static class Game
{
	public static void Start(SystemLanguage language = SystemLanguage.English, int width = 960, int height = 640)
	{
		StandIns.Reset();
		Restart(language, width, height);
	}

	/// <summary>The next start of the game: the saved values stay.</summary>
	public static void Restart(SystemLanguage language = SystemLanguage.English, int width = 960, int height = 640)
	{
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		Application.systemLanguage = language;
		Program.Start();
	}

	/// <summary>A later Play: the intro, skipped by a touch, then stage 1.</summary>
	public static void StartMatch()
	{
		Start();
		PlayerPrefs.SetFloat("FirstStart", 1);
		Run("tap PlayButton", "tap StartButton", "wait 0.5", "swipe 480 300 480 300 0.1");
	}

	/// <summary>Runs the lines and returns what was printed meanwhile.</summary>
	public static string Run(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string line in lines)
				Assert(Program.Execute(line), "not understood: " + line);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert(Engine.exceptions.Count == 0, "script exception: " + (Engine.exceptions.Count > 0 ? Engine.exceptions[0].ToString() : ""));
		return output.ToString();
	}

	static void Assert(bool condition, string message)
	{
		if (!condition)
			throw new Xunit.Sdk.XunitException(message);
	}

	public static string Label(string name) { return Program.Find(name).GetComponent<SpriteText>().text; }
	public static string CurrentScreen { get { return PanelManager.instance.currentPanel.name; } }
}
