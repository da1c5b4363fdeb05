using System;
using pvp;

/// <summary>Network chores done before a battle.</summary>
public class NetUtil
{
	private static readonly NetUtil m_instance = new NetUtil();

	public static NetUtil Instance
	{
		get { return m_instance; }
	}

	/// <summary>
	/// Uploads the purchase statistics of the order that is not reported yet, then runs the
	/// callback. With no such order the callback runs at once; when the upload fails the order
	/// stays saved and the callback does not run.
	/// </summary>
	public void UploadStatistics(Action callback)
	{
		RMBSynPackgeReq req = SaveManager.Instance.GetUnUploadOrder();
		if (req == null)
		{
			callback();
			return;
		}
		HttpUtility.Instance.HttpRequest(HttpBaseCmd.Cmd, false, true, CmdCode.rmbSynPackgeReq, req, (cmd, content) =>
		{
			if (cmd == CmdCode.rmbSynPackgeRes)
			{
				SaveManager.Instance.DeleteLocalOrder();
				callback();
			}
		});
	}
}
