/*
 * As a struct it is copied by value, so changing a copy leaves the original unchanged.
 */
namespace GameDefine
{
	/// <summary>The player's currencies and settings.</summary>
	public struct P_PlayerInfo
	{
		public int m_Diamonds;
		public int m_GoldMoney;
		public bool m_IsEffectclose;
		public bool m_IsMusicClose;
		public bool m_IsPopBuyUI;
		public int m_TouchSen;
	}
}
