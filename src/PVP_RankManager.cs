using System;
using SimpleJSON;

/// <summary>The PvP leaderboard, fetched from the server as JSON.</summary>
public class PVP_RankManager
{
	private static readonly PVP_RankManager m_instance = new PVP_RankManager();

	public static PVP_RankManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>
	/// Fetches the board: {"ret", "rank_name", "ranks"}, where "ranks" is the list as a JSON string
	/// ("null" for none). The callback gets the answer, or null when the server cannot be reached.
	/// Requests here wait for their answer, so showLoading has no waiting screen to show.
	/// </summary>
	public void CallRanks(Action<JSONNode> callback, bool showLoading)
	{
		HttpUtility.Instance.JsonRequest("pvp/ranks", null, callback);
	}

	/// <summary>An answer came and the server reports no error (ret 0).</summary>
	public bool IsHttpSucess(JSONNode node)
	{
		return node != null && node["ret"].AsInt == 0;
	}
}
