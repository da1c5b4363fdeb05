using UnityEngine;
using UnityEngine.UI;

/// <summary>A row of the PvP leaderboard: rank, name and score texts.</summary>
public class PVP_RankItem : MonoBehaviour
{
	public void RefreshData(PVP_RankData data)
	{
		transform.Find("Rank").GetComponent<Text>().text = data.m_rank.ToString();
		transform.Find("Name").GetComponent<Text>().text = data.m_name;
		transform.Find("Score").GetComponent<Text>().text = data.m_score.ToString();
	}
}
