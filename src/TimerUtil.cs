/*
 * Runs callbacks after a delay measured on Time.time, once or repeatedly. Every In and InSchedule
 * call adds a Timer to the list of a single Runner component, which is made on a new GameObject at
 * first use. The Runner's Update then fires each timer whose due time has come.
 */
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
		public float m_due;
		public float m_interval;
		public Action m_callback;
	}

	private class Runner : MonoBehaviour
	{
		public readonly List<Timer> m_timers = new List<Timer>();

		private void Update()
		{
			// Loops over a copy, so a callback may add timers and a fired one-shot can be removed
			// in the middle of the loop.
			foreach (Timer timer in m_timers.ToArray())
			{
				if (Time.time >= timer.m_due)
				{
					if (timer.m_interval > 0f)
					{
						// The due time moves on by one interval rather than restarting from now,
						// so the schedule keeps its phase. After a lag of several intervals, the
						// timer fires once per frame until it catches up.
						timer.m_due += timer.m_interval;
					}
					else
					{
						m_timers.Remove(timer);
					}
					timer.m_callback();
				}
			}
		}
	}

	private static Runner m_runner;

	private static void Add(float delay, Action callback, float interval)
	{
		// Unity's == null is also true once the runner's object has been destroyed, as on a scene
		// load. A new runner is then made, and the timers held by the old one are lost.
		if (m_runner == null)
		{
			m_runner = new GameObject("TimerUtil").AddComponent<Runner>();
		}
		m_runner.m_timers.Add(new Timer { m_due = Time.time + delay, m_interval = interval, m_callback = callback });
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
