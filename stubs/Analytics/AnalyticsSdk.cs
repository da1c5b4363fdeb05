// Stand-in of the analytics SDK that the game reports to, not the SDK: each report is logged as
// one line and kept in the order it came.
using System.Collections.Generic;

namespace Analytics
{
	public static class AnalyticsSdk
	{
		/// <summary>The reports received, each as "event arg1 arg2 ...".</summary>
		public static readonly List<string> Reports = new List<string>();

		public static void Report(string eventName, params object[] values)
		{
			string line = eventName + " " + string.Join(" ", values);
			Reports.Add(line);
			UnityEngine.Debug.Log("analytics: " + line);
		}
	}
}
