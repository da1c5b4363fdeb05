using Analytics;
using Payment;

/// <summary>The pay points pushed to the SDK, and how the pop-ups offer the payment channels.</summary>
public class PushManager
{
	private static readonly PushManager m_instance = new PushManager();

	public static PushManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>0: one big picture paid through the SDK's default channel; above 0: a button for each channel the SDK has.</summary>
	public int ShowType
	{
		get { return PaySdk.Channels.Length - 1; }
	}

	/// <summary>Reports a pay point: the SDK's goods id, the pop-up's position, the level and the SDK.</summary>
	public void PushSDKPoint(string youId, string posId, string level, int sdk)
	{
		AnalyticsSdk.Report("PushSDKPoint", youId, posId, level, sdk);
	}
}
