namespace GameDefine
{
	/// <summary>The player's game statistics.</summary>
	public struct P_GameData
	{
		public int m_HeadShootNum;
		public int m_KillNum;
		public int m_level_no_d;
		public int m_level_no_s;
	}
}
