namespace GameDefine
{
	/// <summary>One endless-mode reward stage: the wave that unlocks it, its reward and its claim state.</summary>
	public struct ST_POWERSTAGE
	{
		public int m_id;
		public int m_wave;
		public int m_rewardID;
		public string m_describe;
		public int m_state;
	}
}
