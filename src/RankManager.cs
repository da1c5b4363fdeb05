/// <summary>The player's own ladder record, read from the save on first use.</summary>
public class RankManager
{
	private static readonly RankManager m_instance = new RankManager();
	private RankData m_playerRankData;

	public static RankManager Instance
	{
		get { return m_instance; }
	}

	public RankData PlayerRankData
	{
		get
		{
			if (m_playerRankData == null)
			{
				m_playerRankData = SaveManager.Instance.LoadRankData();
			}
			return m_playerRankData;
		}
	}
}
