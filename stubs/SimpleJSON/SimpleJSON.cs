// Replacement of the SimpleJSON library, not its code: read-only nodes over System.Text.Json. A
// missing key or index gives an empty node, whose Value is "" and AsInt 0, as the library's does.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	/// <summary>
	/// An object or array gives its JSON text as Value here, whereas SimpleJSON's Value of an
	/// object or array is empty.
	/// </summary>
	public class JSONNode
	{
		internal readonly JsonNode m_node;

		internal JSONNode(JsonNode node)
		{
			m_node = node;
		}

		internal static JSONNode Wrap(JsonNode node)
		{
			return node is JsonArray ? new JSONArray(node) : new JSONNode(node);
		}

		public virtual JSONNode this[string aKey]
		{
			get
			{
				if (m_node is JsonObject o && o.TryGetPropertyValue(aKey, out JsonNode n))
				{
					return Wrap(n ?? JsonValue.Create("null"));
				}
				return Wrap(null);
			}
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return Wrap(m_node is JsonArray a && aIndex >= 0 && aIndex < a.Count ? a[aIndex] : null); }
		}

		public virtual string Value
		{
			get
			{
				if (m_node is JsonValue v)
				{
					return v.TryGetValue(out string s) ? s : v.ToJsonString();
				}
				return m_node == null ? string.Empty : m_node.ToJsonString();
			}
		}

		public virtual int AsInt
		{
			get
			{
				double.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d);
				return (int)d;
			}
		}

		public virtual int Count
		{
			get { return m_node is JsonArray a ? a.Count : m_node is JsonObject o ? o.Count : 0; }
		}
	}

	public class JSONArray : JSONNode
	{
		internal JSONArray(JsonNode node) : base(node)
		{
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Wrap(JsonNode.Parse(aJSON));
		}
	}
}
