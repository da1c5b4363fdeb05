namespace GameDefine
{
	/// <summary>One of the player's three weapon slots.</summary>
	public struct P_WeaponData
	{
		public int m_weaponID;
		public int m_level;
		public int m_weaponStar;
	}
}
