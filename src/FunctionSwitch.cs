using System;

/// <summary>Build switches: debug mode (the GAME_DEBUG setting, 1 for on) and the device's user id.</summary>
public static class FunctionSwitch
{
	public static bool m_isDebug = Environment.GetEnvironmentVariable("GAME_DEBUG") == "1";
	public static string UID = string.Empty;
}
