// Stand-in of the payment SDK (operator SMS billing, with Alipay and WeChat where the build has
// them), not the SDK: no money moves and nothing is shown. It logs and keeps each order and answers
// "not paid"; only a test's own call to AnswerPaid makes it answer paid. Its channels are the
// PAY_CHANNELS setting (names, comma-separated, the first being its default), else Sms alone.
using System;
using System.Collections.Generic;

namespace Payment
{
	public static class PaySdk
	{
		/// <summary>The orders received, each as "payCode price channel posId paid|not paid".</summary>
		public static readonly List<string> Orders = new List<string>();

		static bool s_paid;

		public static string[] Channels
		{
			get
			{
				string setting = Environment.GetEnvironmentVariable("PAY_CHANNELS");
				return (string.IsNullOrEmpty(setting) ? "Sms" : setting).Split(',');
			}
		}

		/// <summary>For tests only: whether the next orders are answered as paid.</summary>
		public static void AnswerPaid(bool paid)
		{
			s_paid = paid;
		}

		/// <summary>Takes an order; the answer (paid or not) comes back through done.</summary>
		public static void Pay(string payCode, float price, string channel, string posId, Action<bool> done)
		{
			bool paid = s_paid && Array.IndexOf(Channels, channel) >= 0;
			string order = payCode + " " + price + " " + channel + " " + posId + " " + (paid ? "paid" : "not paid");
			Orders.Add(order);
			UnityEngine.Debug.Log("pay sdk: " + order);
			done(paid);
		}
	}
}
