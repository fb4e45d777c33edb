// Stand-in for SimpleJSON over System.Text.Json.Nodes: a missing node reads as null, 0 and empty.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON { public static JSONNode Parse(string text) => new(JsonNode.Parse(text)); }

	public class JSONNode(JsonNode node)
	{
		public JSONNode this[string key] => new((node as JsonObject)?[key]);
		public JSONNode this[int i] => new(node is JsonArray a && i < a.Count ? a[i] : null);
		public int Count => (node as JsonArray)?.Count ?? 0;
		public IEnumerable<string> Keys => (node as JsonObject)?.Select(p => p.Key) ?? [];
		/// <summary>
		/// A JSON string such as "12" throws here; SimpleJSON's AsFloat parses it, giving 0 if
		/// unparseable.
		/// </summary>
		public float AsFloat => node is JsonValue v ? (float)v : 0;
		public int AsInt => (int)AsFloat;
		public override string ToString() => node?.ToString();
		public static explicit operator string(JSONNode n) => n.ToString();
		public static bool operator ==(JSONNode n, object o) => o == null ? n.ToString() == null : ReferenceEquals(n, o);
		public static bool operator !=(JSONNode n, object o) => !(n == o);
	}
}
