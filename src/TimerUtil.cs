using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls after a delay, once or on a schedule, on the game's clock: a hidden object's Update runs
/// the timers each frame.
/// </summary>
public static class TimerUtil
{
	private class Timer
	{
		public float due;
		public float interval;
		public Action callback;
	}

	private class Runner : MonoBehaviour
	{
		public readonly List<Timer> timers = new List<Timer>();

		private void Update()
		{
			foreach (Timer timer in timers.ToArray())
			{
				if (Time.time >= timer.due)
				{
					if (timer.interval > 0f)
					{
						timer.due += timer.interval;
					}
					else
					{
						timers.Remove(timer);
					}
					timer.callback();
				}
			}
		}
	}

	private static Runner m_runner;

	private static void Add(float delay, Action callback, float interval)
	{
		if (m_runner == null)
		{
			m_runner = new GameObject("TimerUtil").AddComponent<Runner>();
		}
		m_runner.timers.Add(new Timer { due = Time.time + delay, interval = interval, callback = callback });
	}

	public static void In(float time, Action callback)
	{
		Add(time, callback, 0f);
	}

	public static void In(float time, Action<object> callback, object arg)
	{
		Add(time, () => callback(arg), 0f);
	}

	public static void InSchedule(float delay, Action callback, float interval)
	{
		Add(delay, callback, interval);
	}
}
