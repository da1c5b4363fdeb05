using System;

/// <summary>
/// The game's HTTP client to its server.
/// </summary>
public class HttpUtility
{
	/// <summary>The server's address: the GAME_SERVER setting, else the server on this machine.</summary>
	public static string ServerUrl
	{
		get
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER");
			return string.IsNullOrEmpty(url) ? "http://127.0.0.1:17900/" : url;
		}
	}
}
