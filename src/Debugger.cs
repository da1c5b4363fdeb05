using UnityEngine;

/// <summary>The game's debug log.</summary>
public static class Debugger
{
	public static void Log(string message)
	{
		Debug.Log(message);
	}
}
