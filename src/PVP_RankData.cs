/// <summary>One row of the PvP leaderboard.</summary>
public class PVP_RankData
{
	public string m_name;
	public int m_rank;
	public int m_score;
}
