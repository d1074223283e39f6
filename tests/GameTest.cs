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
}
