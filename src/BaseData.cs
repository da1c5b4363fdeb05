using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>The async PvP (base) battle: the player's own state, both fighters and the battle type.</summary>
public class BaseData
{
	/// <summary>One side of a base battle.</summary>
	public class FighterInfo
	{
		public int m_combatPower;
	}

	private static readonly BaseData m_instance = new BaseData();

	public static BaseData Instance
	{
		get { return m_instance; }
	}

	public pvp.UserInfo NetPlayerUserInfo;
	public int PlayerRank;
	public ObscuredInt BattleType;
	public pvp.UserInfo PvpAttackInfo = new pvp.UserInfo();
	public pvp.UserInfo PvpDefenderInfo = new pvp.UserInfo();
	public FighterInfo AttackerInfo = new FighterInfo();
	public FighterInfo DefenderInfo = new FighterInfo();
}
