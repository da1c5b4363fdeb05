/*
 * Keeps, for each event name, one list that holds handlers of every arity, and the generic classes
 * register into and read from that same dictionary. Send keeps only the handlers of the exact
 * delegate type it asks for. A vp_GlobalCallback<int> handler therefore never runs for a
 * Send<float> or a no-argument Send of the same name.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Game-wide events by name. A handler registered under a name receives each Send of that name
/// with the same argument types; a Send that nobody listens to does nothing.
/// </summary>
public static class vp_GlobalEvent
{
	private static readonly Dictionary<string, List<Delegate>> m_callbacks = new Dictionary<string, List<Delegate>>();

	/// <summary>
	/// Makes the list on the first use of a name. Adding the same handler twice makes it run twice
	/// per Send.
	/// </summary>
	internal static void Add(string name, Delegate callback)
	{
		List<Delegate> list;
		if (!m_callbacks.TryGetValue(name, out list))
		{
			list = new List<Delegate>();
			m_callbacks[name] = list;
		}
		list.Add(callback);
	}

	internal static void Remove(string name, Delegate callback)
	{
		List<Delegate> list;
		if (m_callbacks.TryGetValue(name, out list))
		{
			// Removes only the first equal entry, so one Unregister undoes one Register. Delegates
			// compare equal when their target and method match. An unknown name or handler changes
			// nothing.
			list.Remove(callback);
		}
	}

	internal static List<T> Listeners<T>(string name) where T : Delegate
	{
		// Returns a new list, so handlers may Register or Unregister during a Send without
		// breaking its loop. Handlers added during a Send first run on the next one.
		var result = new List<T>();
		List<Delegate> list;
		if (m_callbacks.TryGetValue(name, out list))
		{
			foreach (Delegate d in list)
			{
				// Matches the exact delegate type only, since delegate types with the same
				// signature do not convert to each other.
				if (d is T)
				{
					result.Add((T)d);
				}
			}
		}
		return result;
	}

	public static void Register(string name, vp_GlobalCallback callback)
	{
		Add(name, callback);
	}

	public static void Unregister(string name, vp_GlobalCallback callback)
	{
		Remove(name, callback);
	}

	public static void Send(string name)
	{
		foreach (vp_GlobalCallback callback in Listeners<vp_GlobalCallback>(name))
		{
			callback();
		}
	}
}

public static class vp_GlobalEvent<T>
{
	public static void Register(string name, vp_GlobalCallback<T> callback)
	{
		vp_GlobalEvent.Add(name, callback);
	}

	public static void Unregister(string name, vp_GlobalCallback<T> callback)
	{
		vp_GlobalEvent.Remove(name, callback);
	}

	public static void Send(string name, T arg1)
	{
		foreach (vp_GlobalCallback<T> callback in vp_GlobalEvent.Listeners<vp_GlobalCallback<T>>(name))
		{
			callback(arg1);
		}
	}
}

public static class vp_GlobalEvent<T, U>
{
	public static void Register(string name, vp_GlobalCallback<T, U> callback)
	{
		vp_GlobalEvent.Add(name, callback);
	}

	public static void Unregister(string name, vp_GlobalCallback<T, U> callback)
	{
		vp_GlobalEvent.Remove(name, callback);
	}

	public static void Send(string name, T arg1, U arg2)
	{
		foreach (vp_GlobalCallback<T, U> callback in vp_GlobalEvent.Listeners<vp_GlobalCallback<T, U>>(name))
		{
			callback(arg1, arg2);
		}
	}
}

public static class vp_GlobalEvent<T, U, V>
{
	public static void Register(string name, vp_GlobalCallback<T, U, V> callback)
	{
		vp_GlobalEvent.Add(name, callback);
	}

	public static void Unregister(string name, vp_GlobalCallback<T, U, V> callback)
	{
		vp_GlobalEvent.Remove(name, callback);
	}

	public static void Send(string name, T arg1, U arg2, V arg3)
	{
		foreach (vp_GlobalCallback<T, U, V> callback in vp_GlobalEvent.Listeners<vp_GlobalCallback<T, U, V>>(name))
		{
			callback(arg1, arg2, arg3);
		}
	}
}
