namespace pvp
{
	/// <summary>The kinds of PvP battle.</summary>
	public enum BattleType
	{
		BattlePlunder = 1,
	}
}
