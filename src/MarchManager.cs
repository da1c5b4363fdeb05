using System.Collections.Generic;
using LitJson;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The endless march: while it is unlocked and running, a new best endless score is committed to
/// the server's board.
/// </summary>
public class MarchManager
{
	private static readonly MarchManager m_instance = new MarchManager();

	public static MarchManager Instance
	{
		get { return m_instance; }
	}

	public bool m_isMarchunlock;
	public bool m_isMarchProcess;

	public void AutoCommitScore(int startWave, int curWave, int time, int score)
	{
		var data = new Dictionary<string, object>
		{
			{ "uid", SaveManager.Instance.GetUID() },
			{ "name", RankManager.Instance.PlayerRankData.m_nikeName },
			{ "start_wave", startWave },
			{ "wave", curWave },
			{ "time", time },
			{ "score", score },
		};
		HttpUtility.Instance.JsonRequest("march/commit", JsonMapper.ToJson(data), OnCommit);
	}

	private void OnCommit(JSONNode answer)
	{
		Debug.Log(answer == null ? "march score not committed" : "march score committed, rank " + (answer["rank"].AsInt + 1));
	}
}
