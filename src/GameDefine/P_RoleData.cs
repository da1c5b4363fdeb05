using CodeStage.AntiCheat.ObscuredTypes;

namespace GameDefine
{
	/// <summary>The player's role: experience, level, ids and the five equipment slots.</summary>
	public struct P_RoleData
	{
		public int m_curExp;
		public int m_level;
		public int m_roleID;
		public int m_UniqueID;
		public ObscuredInt[] m_equipID;
	}
}
