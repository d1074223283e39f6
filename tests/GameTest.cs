using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh, with its saved data in a folder of its own.</summary>
public abstract class GameTest : IDisposable
{
	readonly string saves = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Application.persistentDataPath = saves;
		Application.temporaryCachePath = Path.Combine(saves, "cache");
		Engine.Reset();
	}

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(saves)) Directory.Delete(saves, true);
	}

	/// <summary>Ends the program and starts it again: what was saved comes back from the file.</summary>
	protected static void Restart() => Engine.Reset();

	/// <summary>What the program printed while it did this.</summary>
	protected static string Output(Action act)
	{
		var before = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		try { act(); }
		finally { Console.SetOut(before); }
		return text.ToString();
	}

	/// <summary>Starts the game on the menu, as the host does.</summary>
	protected static void StartGame() => Host.Start();

	/// <summary>Starts the game and picks a mode in the shop: the game scene is loaded and running.</summary>
	protected static void Play(string mode = "Simple")
	{
		Host.Start();
		Host.Click("ShopManager.SelectGameType", mode);
		Host.Wait(2f);
	}
}
