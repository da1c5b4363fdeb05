using System.IO;
using ProtoBuf;
using UnityEngine;

/// <summary>The main menu's ways to the other screens.</summary>
public static class MainFunc
{
	/// <summary>Opens the shop (layout NewShop) on a page: its child Page&lt;n&gt; shown, the other pages hidden.</summary>
	public static void GotoNewShop(int page)
	{
		GameObject shop = (GameObject)Object.Instantiate(Resources.Load("NewShop"));
		shop.name = "NewShop";
		foreach (Transform child in shop.transform)
		{
			child.gameObject.SetActive(child.name == "Page" + page);
		}
	}

	/// <summary>
	/// Opens the PvP lobby: asks the server for the saved player's (PlayerPrefs "UID") state, puts the
	/// lobby (inactive in its layout) into the scene, initialises it with the answer and shows it;
	/// PVP_BaseUI needs Init before its OnEnable.
	/// </summary>
	public static void GotoPvp()
	{
		pvp.GetPlayerStateReq req = new pvp.GetPlayerStateReq { player = new pvp.UserInfo { uid = SaveManager.Instance.GetUID() } };
		HttpUtility.Instance.HttpRequest(HttpBaseCmd.Cmd, false, true, pvp.CmdCode.getPlayerStateReq, req, (cmd, content) =>
		{
			if (cmd != pvp.CmdCode.getPlayerStateRes)
			{
				Debug.Log("no PvP state for uid " + req.player.uid);
				return;
			}
			GameObject lobby = (GameObject)Object.Instantiate(Resources.Load("pvp/PVP_BaseUI"));
			lobby.name = "PVP_BaseUI";
			lobby.GetComponent<PVP_BaseUI>().Init(Serializer.Deserialize<pvp.GetPlayerStateRes>(new MemoryStream(content)));
			lobby.SetActive(true);
		});
	}
}
