using System;
using Payment;

/// <summary>The game's side of the payment SDK: which SDK pays, and the orders sent to it.</summary>
public class NewPayManager
{
	private static readonly NewPayManager m_instance = new NewPayManager();

	public static NewPayManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>Whether the pop-up on screen is the new layout (showType 5).</summary>
	public bool UseNewUI;

	/// <summary>The SDK's default channel.</summary>
	public EN_PAYMENT GetSdkName()
	{
		return (EN_PAYMENT)Enum.Parse(typeof(EN_PAYMENT), PaySdk.Channels[0]);
	}

	/// <summary>Sends an order to the SDK; done gets whether it was paid.</summary>
	public void Pay(string buyId, float price, string posId, EN_PAYMENT payment, Action<bool> done)
	{
		PaySdk.Pay(buyId, price, payment.ToString(), posId, done);
	}
}
