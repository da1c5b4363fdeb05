// Stand-in of the Unity engine, not Unity's code: the scene, the lifecycle messages that the engine
// sends to scripts by method name (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable,
// OnDestroy), Instantiate's copy of a tree, deferred Destroy, and the frame loop that the start
// and the tests drive. Nothing here is part of Unity's API apart from what Object.cs forwards.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<GameObject> s_roots = new List<GameObject>();
		static readonly List<Object> s_pendingDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Called once a frame after the scripts' Update, with the frame's delta time.</summary>
		public static event Action<float> FrameHooks;

		internal static void AddRoot(GameObject go)
		{
			if (!go.m_isAsset && !s_roots.Contains(go))
			{
				s_roots.Add(go);
			}
		}

		internal static void RemoveRoot(GameObject go)
		{
			s_roots.Remove(go);
		}

		/// <summary>The scene's root objects, in creation order.</summary>
		public static IEnumerable<GameObject> Roots()
		{
			return s_roots.ToArray();
		}

		internal static IEnumerable<Component> SceneComponents()
		{
			var list = new List<Component>();
			foreach (GameObject root in s_roots.ToArray())
			{
				Collect(root, list);
			}
			return list;
		}

		static void Collect(GameObject go, List<Component> list)
		{
			list.AddRange(go.m_components);
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				Collect(child.gameObject, list);
			}
		}

		/// <summary>Sends Awake, OnEnable and OnDisable where the activity of go's subtree changed.</summary>
		internal static void Refresh(GameObject go)
		{
			if (go == null || go.m_isAsset || go.m_destroyed)
			{
				return;
			}
			foreach (Component c in go.m_components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.m_destroyed)
				{
					if (go.activeInHierarchy && !mb.m_awoken)
					{
						mb.m_awoken = true;
						Send(mb, "Awake");
					}
					bool on = mb.m_awoken && mb.isActiveAndEnabled && !mb.m_destroyed;
					if (on && !mb.m_enabledSent)
					{
						mb.m_enabledSent = true;
						Send(mb, "OnEnable");
					}
					else if (!on && mb.m_enabledSent)
					{
						mb.m_enabledSent = false;
						Send(mb, "OnDisable");
					}
				}
			}
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				Refresh(child.gameObject);
			}
		}

		internal static void Send(MonoBehaviour mb, string message)
		{
			MethodInfo method = FindMessage(mb.GetType(), message);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		static MethodInfo FindMessage(Type type, string message)
		{
			if (s_messages.TryGetValue((type, message), out MethodInfo found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (found != null)
				{
					break;
				}
			}
			s_messages[(type, message)] = found;
			return found;
		}

		/// <summary>
		/// Copies a GameObject's tree (or a component's object) with its components, then places the
		/// copy in the scene, which sends Awake and OnEnable to its active components.
		/// </summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				throw new ArgumentException("The Object to instantiate is null.");
			}
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			MarkInScene(copy);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from)
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			AddRoot(copy);
			Refresh(copy);
			return original is Component c ? map[c] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, true);
			go.m_activeSelf = source.m_activeSelf;
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.m_components)
			{
				if (c is Transform || c.m_destroyed)
				{
					continue;
				}
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_gameObject = go;
				go.m_components.Add(nc);
				map[c] = nc;
			}
			if (parent != null)
			{
				go.transform.m_parent = parent;
				parent.m_children.Add(go.transform);
			}
			foreach (Transform child in source.transform.m_children)
			{
				if (!child.gameObject.m_destroyed)
				{
					CopyTree(child.gameObject, go.transform, map);
				}
			}
			return go;
		}

		static void MarkInScene(GameObject go)
		{
			go.m_isAsset = false;
			foreach (Transform t in go.transform.m_children)
			{
				MarkInScene(t.gameObject);
			}
		}

		/// <summary>
		/// Copies what the engine serialises: every field of the engine's own components, and the
		/// public fields of scripts. References into the copied tree point to the copies.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || (!engineType && !f.IsPublic) || IsLifecycleState(f))
					{
						continue;
					}
					object value = f.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
					{
						value = mapped;
					}
					else if (value is Events.UnityEvent e)
					{
						value = e.CopyPersistent(map);
					}
					f.SetValue(to, value);
				}
			}
		}

		static bool IsLifecycleState(FieldInfo f)
		{
			return f.DeclaringType == typeof(MonoBehaviour);
		}

		internal static void DestroyLater(Object obj)
		{
			if (obj != null && !s_pendingDestroy.Contains(obj))
			{
				s_pendingDestroy.Add(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			if (obj is GameObject go)
			{
				DestroyTree(go);
				Transform parent = go.transform.m_parent;
				if (parent != null)
				{
					parent.m_children.Remove(go.transform);
				}
				s_roots.Remove(go);
			}
			else if (obj is Transform t)
			{
				DestroyNow(t.gameObject);
			}
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.m_components.Remove(c);
			}
			else
			{
				obj.m_destroyed = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				DestroyComponent(c);
			}
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				DestroyTree(child.gameObject);
			}
			go.m_destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_destroyed)
			{
				return;
			}
			if (c is MonoBehaviour mb)
			{
				if (mb.m_enabledSent)
				{
					mb.m_enabledSent = false;
					Send(mb, "OnDisable");
				}
				if (mb.m_awoken)
				{
					Send(mb, "OnDestroy");
				}
			}
			c.m_destroyed = true;
		}

		/// <summary>
		/// Runs one frame: advances Time, sends Start to newly enabled scripts, then FixedUpdate and
		/// Update, runs the frame hooks (tweens), and carries out the Destroy calls of the frame.
		/// </summary>
		public static void RunFrame(float deltaTime = 1f / 30f)
		{
			Time.Advance(deltaTime);
			List<MonoBehaviour> scripts = ActiveScripts();
			foreach (MonoBehaviour mb in scripts)
			{
				if (!mb.m_started && mb.isActiveAndEnabled && !mb.m_destroyed)
				{
					mb.m_started = true;
					Send(mb, "Start");
				}
			}
			foreach (string message in new[] { "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour mb in scripts)
				{
					if (mb.m_started && mb.isActiveAndEnabled && !mb.m_destroyed)
					{
						Send(mb, message);
					}
				}
			}
			FrameHooks?.Invoke(Time.deltaTime);
			foreach (Object obj in s_pendingDestroy.ToArray())
			{
				s_pendingDestroy.Remove(obj);
				DestroyNow(obj);
			}
		}

		public static void RunFrames(int count, float deltaTime = 1f / 30f)
		{
			for (int i = 0; i < count; i++)
			{
				RunFrame(deltaTime);
			}
		}

		static List<MonoBehaviour> ActiveScripts()
		{
			var list = new List<MonoBehaviour>();
			foreach (Component c in SceneComponents())
			{
				if (c is MonoBehaviour mb && mb.isActiveAndEnabled)
				{
					list.Add(mb);
				}
			}
			return list;
		}

		/// <summary>Destroys the whole scene (OnDestroy runs) and starts the clock again.</summary>
		public static void Reset()
		{
			foreach (GameObject root in s_roots.ToArray())
			{
				DestroyNow(root);
			}
			s_pendingDestroy.Clear();
			Time.Restart();
			Application.loadedLevelName = null;
		}
	}
}
