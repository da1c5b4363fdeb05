// Stand-in of the Unity engine, not Unity's code: Resources.Load over the Resources folder beside
// the program. <path>.txt is a layout, the object tree that a prefab would hold, returned as a
// template (an asset with no lifecycle until it is instantiated); other text files are TextAssets;
// a Sprite is missing art, a blank Sprite named after its path.
//
// A layout line is `child/path Component Component ... Type.member=value ...`; the first line names
// the root's components. A value holding spaces is quoted ("..."). `Type.member=value` sets an
// inspector value: a prefab reference by its resource path, a sprite by its path, a plain value,
// or a Button's onClick bound to `Component.Method` of a component on the object or above it.
// `GameObject.active=false` and `GameObject.tag=...` set the object itself. Lines starting with #
// are comments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine.Events;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

		static string Root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static Object Load(string path)
		{
			if (File.Exists(Path.Combine(Root, path + ".txt")))
			{
				return Load<GameObject>(path);
			}
			return Load<TextAsset>(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			string key = typeof(T).Name + ":" + path;
			if (!s_assets.TryGetValue(key, out Object asset))
			{
				asset = Read(typeof(T), path);
				if (asset == null)
				{
					return null;
				}
				s_assets[key] = asset;
			}
			return asset as T;
		}

		static Object Read(Type type, string path)
		{
			if (type == typeof(Sprite))
			{
				// Any path gives a blank Sprite here, unlike Unity, which returns null when no
				// sprite exists at the path.
				return new Sprite { name = path };
			}
			if (type == typeof(GameObject))
			{
				string file = Path.Combine(Root, path + ".txt");
				return File.Exists(file) ? LayoutReader.Read(Path.GetFileName(path), File.ReadAllLines(file)) : null;
			}
			string dir = Path.GetDirectoryName(Path.Combine(Root, path));
			if (Directory.Exists(dir))
			{
				// The first file found under the path's name wins, whatever its extension, whereas
				// Unity makes TextAssets only from the text and binary extensions it knows.
				foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
				{
					return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
				}
			}
			return null;
		}
	}

	static class LayoutReader
	{
		public static GameObject Read(string rootName, string[] lines)
		{
			var root = new GameObject(rootName, true);
			var assignments = new List<(GameObject go, string token)>();
			bool first = true;
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				List<string> tokens = Tokens(line);
				GameObject go = root;
				if (!first)
				{
					go = Child(root, tokens[0]);
					tokens.RemoveAt(0);
				}
				first = false;
				foreach (string token in tokens)
				{
					if (token.Contains("="))
					{
						assignments.Add((go, token));
					}
					else if (token != "RectTransform")
					{
						Component c = (Component)Activator.CreateInstance(FindType(token), true);
						c.m_gameObject = go;
						go.m_components.Add(c);
					}
				}
			}
			foreach ((GameObject go, string token) in assignments)
			{
				Assign(go, token);
			}
			return root;
		}

		static List<string> Tokens(string line)
		{
			var tokens = new List<string>();
			var current = new StringBuilder();
			bool quoted = false;
			foreach (char ch in line)
			{
				if (ch == '"')
				{
					quoted = !quoted;
				}
				else if (char.IsWhiteSpace(ch) && !quoted)
				{
					if (current.Length > 0)
					{
						tokens.Add(current.ToString());
						current.Clear();
					}
				}
				else
				{
					current.Append(ch);
				}
			}
			if (current.Length > 0)
			{
				tokens.Add(current.ToString());
			}
			return tokens;
		}

		static GameObject Child(GameObject root, string path)
		{
			Transform current = root.transform;
			foreach (string part in path.Split('/'))
			{
				Transform next = current.Find(part);
				if (next == null)
				{
					var go = new GameObject(part, true);
					go.transform.m_parent = current;
					current.m_children.Add(go.transform);
					next = go.transform;
				}
				current = next;
			}
			return current.gameObject;
		}

		static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (string full in new[] { name, "UnityEngine." + name, "UnityEngine.UI." + name })
				{
					Type t = assembly.GetType(full);
					if (t != null && typeof(Component).IsAssignableFrom(t))
					{
						return t;
					}
				}
			}
			throw new InvalidOperationException("Layout names an unknown component: " + name);
		}

		static void Assign(GameObject go, string token)
		{
			int eq = token.IndexOf('=');
			int dot = token.IndexOf('.');
			string typeName = token.Substring(0, dot);
			string member = token.Substring(dot + 1, eq - dot - 1);
			string value = token.Substring(eq + 1);
			if (typeName == "GameObject")
			{
				if (member == "active")
				{
					go.m_activeSelf = bool.Parse(value);
				}
				else if (member == "tag")
				{
					go.tag = value;
				}
				return;
			}
			Component target = go.GetComponent(FindType(typeName));
			if (target == null)
			{
				throw new InvalidOperationException(go.name + " has no " + typeName + " for " + token);
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo field = target.GetType().GetField(member, flags);
			PropertyInfo property = field == null ? target.GetType().GetProperty(member, flags) : null;
			Type memberType = field != null ? field.FieldType : property.PropertyType;
			object converted;
			if (typeof(UnityEvent).IsAssignableFrom(memberType))
			{
				var evt = (UnityEvent)(field != null ? field.GetValue(target) : property.GetValue(target));
				string[] call = value.Split('.');
				evt.AddPersistentListener(Above(go, FindType(call[0])), call[1]);
				return;
			}
			converted = Convert(memberType, value);
			if (field != null)
			{
				field.SetValue(target, converted);
			}
			else
			{
				property.SetValue(target, converted);
			}
		}

		static Component Above(GameObject go, Type type)
		{
			for (Transform t = go.transform; t != null; t = t.m_parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null)
				{
					return c;
				}
			}
			throw new InvalidOperationException("No " + type.Name + " on or above " + go.name);
		}

		static object Convert(Type type, string value)
		{
			if (type == typeof(string))
			{
				return value;
			}
			if (type == typeof(Sprite))
			{
				return Resources.Load<Sprite>(value);
			}
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				return Resources.Load<GameObject>(value);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				return Resources.Load<GameObject>(value).GetComponent(type);
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, value);
			}
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
