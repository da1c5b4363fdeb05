using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts from an empty scene and its own empty PlayerPrefs file.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
	private GameServer.Server m_server;

	protected GameTest()
	{
		PlayerLoop.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
		PlayerPrefs.Reload();
		PopGiftManager.Internals = null;
		MonthCardMag.Internals = null;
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

	/// <summary>Starts the game server stand-in on a free loopback port and points the game at it.</summary>
	protected GameServer.Server StartServer(string stateFile = null)
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string url = "http://127.0.0.1:" + port + "/";
		m_server = new GameServer.Server(url, stateFile);
		m_server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER", url);
		return m_server;
	}

	public virtual void Dispose()
	{
		if (m_server != null)
		{
			m_server.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER", null);
		}
		PlayerLoop.Reset();
		File.Delete(PrefsFile);
	}
}
