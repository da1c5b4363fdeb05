using System;
using System.Collections.Generic;
using System.Globalization;
using SimpleJSON;

/// <summary>
/// The gift and activity pop-ups: the server's clock, which activities are open, and day counts
/// between dates.
/// </summary>
public class PopGiftManager
{
	public enum ActiveNetStatus
	{
		Successful = 0,
		Failed = 1,
	}

	public enum ActiveType
	{
		EnmActiveTypeChineseValentine = 1,
	}

	private static PopGiftManager internals;

	/// <summary>Created on first access; assigning null makes the next read build a fresh manager.</summary>
	public static PopGiftManager Internals
	{
		get
		{
			if (internals == null)
			{
				internals = new PopGiftManager();
			}
			return internals;
		}
		set
		{
			internals = value;
		}
	}

	private readonly List<int> m_openActives = new List<int>();

	/// <summary>Asks the server for its time and open activities; the time becomes the game's current time.</summary>
	public void GetTime(Action<ActiveNetStatus> callback)
	{
		HttpUtility.Instance.JsonRequest("time", null, answer =>
		{
			if (answer == null)
			{
				callback(ActiveNetStatus.Failed);
				return;
			}
			GlobalData.CurrentTime = DateTime.ParseExact(answer["time"].Value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			m_openActives.Clear();
			for (int i = 0; i < answer["actives"].Count; i++)
			{
				m_openActives.Add(answer["actives"][i].AsInt);
			}
			callback(ActiveNetStatus.Successful);
		});
	}

	public bool IsActiveShow(ActiveType type)
	{
		return m_openActives.Contains((int)type);
	}

	/// <summary>Whole calendar days from the second date to the first.</summary>
	public int DateDiffDay(DateTime a, DateTime b)
	{
		return (a.Date - b.Date).Days;
	}
}
