namespace GameDefine
{
	/// <summary>One ladder rank award: the rank, its rolled reward and its claim state.</summary>
	public struct ST_RANKAWARD
	{
		public int m_rank;
		public int m_state;
		public int m_rewardID;
	}
}
