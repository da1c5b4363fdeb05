using System;
using System.Collections.Generic;

/// <summary>
/// The timed weapons: every item with a use time in the items table, whether the player holds it
/// and when it expires.
/// </summary>
public static class TimedWpnMgr
{
	private static Dictionary<int, TimedWpnData> m_timedWpnDic;

	public static Dictionary<int, TimedWpnData> TimedWpnDic
	{
		get
		{
			if (m_timedWpnDic == null)
			{
				m_timedWpnDic = new Dictionary<int, TimedWpnData>();
				for (int i = 0; i < items.Instance().num(); i++)
				{
					if (items.Instance().getInt(i, "use_time") > 0)
					{
						m_timedWpnDic[items.Instance().getInt(i, "ID")] = new TimedWpnData { m_expireTime = DateTime.MinValue };
					}
				}
			}
			return m_timedWpnDic;
		}
	}
}
