// Stand-in of the Unity engine, not Unity's code: the object tree (GameObject, Component,
// Transform) with the members the game's scripts call, and Unity's null semantics for destroyed
// objects. The lifecycle and the frame loop are in PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		private string m_name = string.Empty;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.m_destroyed;
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull || yNull)
			{
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			if (other == null)
			{
				return IsNull(this);
			}
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public static Object Instantiate(Object original)
		{
			return PlayerLoop.Clone(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject go ? go.transform : (copy as Component)?.transform;
			if (t != null)
			{
				t.localPosition = position;
				t.localRotation = rotation;
			}
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static void Destroy(Object obj)
		{
			PlayerLoop.DestroyLater(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			PlayerLoop.DestroyNow(obj);
		}
	}

	public sealed class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return m_gameObject == null ? null : m_gameObject.transform; }
		}

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return m_gameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)FindInChildren(m_gameObject, typeof(T));
		}

		static Component FindInChildren(GameObject go, Type type)
		{
			if (!go.activeInHierarchy)
			{
				return null;
			}
			Component own = go.GetComponent(type);
			if (own != null)
			{
				return own;
			}
			foreach (Transform child in go.transform.m_children)
			{
				Component found = FindInChildren(child.gameObject, type);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		private bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled != value)
				{
					m_enabled = value;
					PlayerLoop.Refresh(m_gameObject);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;
		internal bool m_enabledSent;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_isAsset;

		/// <summary>
		/// Any string is kept, unlike Unity, where setting a tag that the project does not define
		/// throws.
		/// </summary>
		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_isAsset = asset;
			// Every object gets a RectTransform here, unlike Unity, where a new GameObject gets a
			// plain Transform.
			transform = new RectTransform();
			transform.m_gameObject = this;
			m_components.Add(transform);
			if (!asset)
			{
				PlayerLoop.AddRoot(this);
			}
		}

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (m_destroyed || m_isAsset || !m_activeSelf)
				{
					return false;
				}
				Transform parent = transform.m_parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf != value)
			{
				m_activeSelf = value;
				PlayerLoop.Refresh(this);
			}
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
			{
				if (!c.m_destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in m_components)
			{
				if (!c.m_destroyed && c is T t)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			PlayerLoop.Refresh(this);
			return c;
		}

		/// <summary>Finds an active object by name, or by path from a root when the name holds '/'.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject root in PlayerLoop.Roots())
			{
				GameObject found = name.Contains("/") ? FindPath(root, name) : FindByName(root, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		static GameObject FindPath(GameObject root, string path)
		{
			// The text before the first '/' must equal a root's name, so a path that starts with
			// '/' matches no named root here, whereas Unity reads a leading '/' as starting at a
			// root.
			int slash = path.IndexOf('/');
			if (root.name != path.Substring(0, slash))
			{
				return null;
			}
			Transform t = root.transform.Find(path.Substring(slash + 1));
			return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
		}

		static GameObject FindByName(GameObject go, string name)
		{
			if (!go.activeInHierarchy)
			{
				return null;
			}
			if (go.name == name)
			{
				return go;
			}
			foreach (Transform child in go.transform.m_children)
			{
				GameObject found = FindByName(child.gameObject, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized]
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// This field is separate from localRotation here, so setting one leaves the other
		/// unchanged, whereas in Unity both read and write the same rotation.
		/// </summary>
		public Vector3 localEulerAngles;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return m_parent; }
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		/// <summary>Finds a child by name or by a path of names, active or not.</summary>
		public Transform Find(string n)
		{
			Transform current = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.m_children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				current = next;
			}
			return current;
		}

		public Transform FindChild(string n)
		{
			return Find(n);
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		/// <summary>
		/// worldPositionStays is ignored, and local position, rotation and scale stay as they are,
		/// whereas Unity with true changes them so that the world pose is kept.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (m_parent == parent)
			{
				return;
			}
			if (m_parent != null)
			{
				m_parent.m_children.Remove(this);
			}
			else
			{
				PlayerLoop.RemoveRoot(gameObject);
			}
			m_parent = parent;
			if (parent != null)
			{
				parent.m_children.Add(this);
			}
			else
			{
				PlayerLoop.AddRoot(gameObject);
			}
			PlayerLoop.Refresh(gameObject);
		}

		public void SetAsFirstSibling()
		{
			SetSibling(0);
		}

		public void SetAsLastSibling()
		{
			SetSibling(int.MaxValue);
		}

		void SetSibling(int index)
		{
			// A root object keeps its place here, while in Unity these calls also reorder the
			// roots of the scene.
			List<Transform> list = m_parent == null ? null : m_parent.m_children;
			if (list != null)
			{
				list.Remove(this);
				list.Insert(Math.Min(index, list.Count), this);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.ToArray().GetEnumerator();
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector3 anchoredPosition3D;

		public Vector2 anchoredPosition
		{
			get { return anchoredPosition3D; }
			set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
		}
	}

	public sealed class Camera : Behaviour
	{
		/// <summary>The first active, enabled camera on an object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Component c in PlayerLoop.SceneComponents())
				{
					if (c is Camera cam && cam.isActiveAndEnabled && cam.gameObject.tag == "MainCamera")
					{
						return cam;
					}
				}
				return null;
			}
		}
	}
}
