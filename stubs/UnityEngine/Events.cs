// Stand-in of the Unity engine, not Unity's code: UnityEvent with its runtime listeners and the
// persistent ones that a layout binds (a method of a component, kept across Instantiate).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> m_listeners = new List<UnityAction>();
		readonly List<(Object target, string method)> m_persistent = new List<(Object, string)>();

		public void AddListener(UnityAction call)
		{
			m_listeners.Add(call);
		}

		/// <summary>Removes the listeners added from code; the persistent ones stay, as in the engine.</summary>
		public void RemoveAllListeners()
		{
			m_listeners.Clear();
		}

		public void Invoke()
		{
			foreach ((Object target, string method) in m_persistent.ToArray())
			{
				if (target != null)
				{
					target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null).Invoke(target, null);
				}
			}
			foreach (UnityAction call in m_listeners.ToArray())
			{
				call();
			}
		}

		internal void AddPersistentListener(Object target, string method)
		{
			m_persistent.Add((target, method));
		}

		internal UnityEvent CopyPersistent(Dictionary<Object, Object> map)
		{
			var copy = (UnityEvent)System.Activator.CreateInstance(GetType(), true);
			foreach ((Object target, string method) in m_persistent)
			{
				copy.m_persistent.Add((map.TryGetValue(target, out Object mapped) ? mapped : target, method));
			}
			return copy;
		}
	}
}
