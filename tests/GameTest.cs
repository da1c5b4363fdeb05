using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts from an empty scene and its own empty PlayerPrefs file.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

	protected GameTest()
	{
		PlayerLoop.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
		PlayerPrefs.Reload();
	}

	/// <summary>Puts a layout into the scene under its own name, as the start's open does.</summary>
	protected static GameObject Open(string path)
	{
		GameObject template = (GameObject)Resources.Load(path);
		GameObject go = UnityEngine.Object.Instantiate(template);
		go.name = template.name;
		return go;
	}

	/// <summary>Simulates a restart: what is held in memory goes, the prefs file stays.</summary>
	protected static void Restart()
	{
		PlayerLoop.Reset();
		PlayerPrefs.Reload();
	}

	public virtual void Dispose()
	{
		PlayerLoop.Reset();
		File.Delete(PrefsFile);
	}
}
