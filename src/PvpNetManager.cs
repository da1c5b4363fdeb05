using System;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>PvP requests that answer with a status: the weapon fragments (gun debris) of the player.</summary>
public class PvpNetManager
{
	private static readonly PvpNetManager m_instance = new PvpNetManager();

	public static PvpNetManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>The player's weapon fragments from the last fetch: fragment count by weapon id.</summary>
	public readonly Dictionary<int, int> m_gunGebris = new Dictionary<int, int>();

	/// <summary>Fetches the player's weapon fragments; Failed when the server cannot be reached or refuses.</summary>
	public void NetGetGunGebris(Action<GlobalData.NetStatus> callback)
	{
		string req = "{\"uid\":" + SaveManager.Instance.GetUID() + "}";
		HttpUtility.Instance.JsonRequest("pvp/gungebris", req, node =>
		{
			if (node == null)
			{
				callback(GlobalData.NetStatus.Failed);
				return;
			}
			m_gunGebris.Clear();
			JSONNode debris = node["debris"];
			for (int i = 0; i < debris.Count; i++)
			{
				m_gunGebris[debris[i]["id"].AsInt] = debris[i]["num"].AsInt;
			}
			callback(GlobalData.NetStatus.Succeed);
		});
	}
}
