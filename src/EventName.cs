/// <summary>The names of the game's events (vp_GlobalEvent); each is its own text.</summary>
public static class EventName
{
	/// <summary>
	/// Each constant's text equals its name, so the host's send command reaches these events by
	/// name, e.g. "send NEXT_LEVEL 3" sends NEXT_LEVEL with one int.
	/// </summary>
	public const string ATTENDMONTHDAY = "ATTENDMONTHDAY";
	/// <summary>
	/// Sent with no arguments by BuyManager.OnPayReturn once a paid kind's objects are granted.
	/// </summary>
	public const string BUYSTATE = "BUYSTATE";
	public const string CREATE_CATDOG_SCORE = "CREATE_CATDOG_SCORE";
	public const string CREATE_DRONE_SKILL = "CREATE_DRONE_SKILL";
	public const string DIVISION_UPDATE = "DIVISION_UPDATE";
	public const string DROPITEM = "DROPITEM";
	public const string ENDLESS_BOARD = "ENDLESS_BOARD";
	public const string END_PVP_BOARD = "END_PVP_BOARD";
	public const string GOLDEN_BOARD = "GOLDEN_BOARD";
	public const string NEXT_LEVEL = "NEXT_LEVEL";
	public const string PLAYERDATACHANGE = "PLAYERDATACHANGE";
	public const string PLAYER_FIRST_ARRIVED = "PLAYER_FIRST_ARRIVED";
	public const string PVP_FIRST_BLOOD = "PVP_FIRST_BLOOD";
	public const string PVP_OVER = "PVP_OVER";
	public const string SCORE_SHOW = "SCORE_SHOW";
	public const string SETSCORE = "SETSCORE";
	public const string SHOW_DRONE_SKILL_TEXT = "SHOW_DRONE_SKILL_TEXT";
	public const string START_BORN = "START_BORN";
}
