using System;

/// <summary>Game-wide state shared by the screens.</summary>
public class GlobalData
{
	public enum NetStatus
	{
		Succeed = 0,
		Failed = 1,
	}

	public enum ExitToFrom
	{
		pvpNormalList = 1,
	}

	/// <summary>The game's clock; the server's time replaces it when the game asks for it.</summary>
	public static DateTime CurrentTime = DateTime.Now;
	public static bool CollectActOpen;
	public static int m_ExitToFrom;
	public static bool m_haveNewFrag;
	public static int PayPlatform;
	public static bool m_isExitFormBattle;
}
