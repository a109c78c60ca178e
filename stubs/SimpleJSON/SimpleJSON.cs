// Stand-in for SimpleJSON: a small JSON tree (object, array, value) parsed by System.Text.Json and written back as JSON text.
// A missing key reads as a node equal to null (Value "", AsInt 0) that joins its parent once something is set on it.
// JSON.Parse / JSONNode.Parse answer null for empty or malformed text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		public virtual JSONNode this[int aIndex] { get { return new JSONLazyCreator(null, null); } set { } }
		public virtual JSONNode this[string aKey] { get { return new JSONLazyCreator(null, aKey); } set { } }
		public virtual string Value { get { return ""; } set { SetData(value, true); } }
		public virtual int Count { get { return 0; } }
		public virtual void Add(string aKey, JSONNode aItem) { }
		public virtual void Add(JSONNode aItem) { Add(null, aItem); }
		public virtual IEnumerable<JSONNode> Children { get { yield break; } }
		public virtual bool IsNull { get { return false; } }
		// Sets this node's leaf value; quoted = written as a JSON string, else as a raw token (number, true/false).
		internal virtual void SetData(string data, bool quoted) { }

		public int AsInt
		{
			get { double v; return double.TryParse(Value, NumberStyles.Float, inv, out v) ? (int)v : 0; }
			set { SetData(value.ToString(inv), false); }
		}
		public float AsFloat
		{
			get { float v; return float.TryParse(Value, NumberStyles.Float, inv, out v) ? v : 0f; }
			set { SetData(value.ToString(inv), false); }
		}
		public bool AsBool
		{
			// Text that is neither true nor false reads as true when it is non-empty, as in
			// SimpleJSON, except that here "0" and a JSON null read as false, where SimpleJSON
			// gives true for "0".
			get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value) && Value != "0" && !IsNull; }
			set { SetData(value ? "true" : "false", false); }
		}

		public static implicit operator JSONNode(string s) { return s == null ? null : new JSONData(s); }
		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
		// Equal to null: a null reference, a missing key, or a JSON null; equal to a string: same Value.
		public static bool operator ==(JSONNode a, object b)
		{
			if (b is null) return a is null || a.IsNull;
			if (a is null) return b is JSONNode n && n.IsNull;
			if (b is string s) return !a.IsNull && a.Value == s;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { StringBuilder sb = new StringBuilder(); Write(sb); return sb.ToString(); }
		internal virtual void Write(StringBuilder sb) { sb.Append("null"); }

		internal static void Quote(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				case '\b': sb.Append("\\b"); break;
				case '\f': sb.Append("\\f"); break;
				default:
					if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
					else sb.Append(c);
					break;
				}
			}
			sb.Append('"');
		}

		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrWhiteSpace(aJSON)) return null;
			try
			{
				JsonDocumentOptions o = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
				using (JsonDocument doc = JsonDocument.Parse(aJSON, o)) return From(doc.RootElement);
			}
			catch (JsonException) { return null; }
		}

		static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				JSONClass c = new JSONClass();
				foreach (JsonProperty p in e.EnumerateObject()) c.Add(p.Name, From(p.Value));
				return c;
			case JsonValueKind.Array:
				JSONArray a = new JSONArray();
				foreach (JsonElement i in e.EnumerateArray()) a.Add(From(i));
				return a;
			case JsonValueKind.String: return new JSONData(e.GetString());
			default: return new JSONData(e.GetRawText(), false); // number, true, false, null
			}
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string aJSON) { return JSONNode.Parse(aJSON); }
	}

	public class JSONData : JSONNode
	{
		string data;
		bool quoted;

		public JSONData(string aData) { data = aData ?? ""; quoted = true; }
		internal JSONData(string aData, bool aQuoted) { data = aData; quoted = aQuoted; }

		public override string Value { get { return data; } set { SetData(value, true); } }
		public override bool IsNull { get { return !quoted && data == "null"; } }
		internal override void SetData(string d, bool q) { data = d ?? ""; quoted = q; }
		internal override void Write(StringBuilder sb) { if (quoted) Quote(sb, data); else sb.Append(data); }
	}

	public class JSONClass : JSONNode
	{
		readonly OrderedDictionary<string, JSONNode> dict = new OrderedDictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get { JSONNode n; return dict.TryGetValue(aKey, out n) ? n : new JSONLazyCreator(this, aKey); }
			set { dict[aKey] = value ?? new JSONData("null", false); }
		}
		public override JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < dict.Count ? dict.GetAt(aIndex).Value : new JSONLazyCreator(null, null); }
			set { if (aIndex >= 0 && aIndex < dict.Count) dict.SetAt(aIndex, value ?? new JSONData("null", false)); }
		}
		public override int Count { get { return dict.Count; } }
		public override void Add(string aKey, JSONNode aItem) { this[string.IsNullOrEmpty(aKey) ? Guid.NewGuid().ToString() : aKey] = aItem; }
		public override IEnumerable<JSONNode> Children { get { return dict.Values; } }

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			bool first = true;
			foreach (KeyValuePair<string, JSONNode> kv in dict)
			{
				if (!first) sb.Append(',');
				first = false;
				Quote(sb, kv.Key);
				sb.Append(':');
				kv.Value.Write(sb);
			}
			sb.Append('}');
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> list = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < list.Count ? list[aIndex] : new JSONLazyCreator(this, null); }
			set { if (aIndex >= 0 && aIndex < list.Count) list[aIndex] = value ?? new JSONData("null", false); else Add(value); }
		}
		public override int Count { get { return list.Count; } }
		public override void Add(string aKey, JSONNode aItem) { list.Add(aItem ?? new JSONData("null", false)); }
		public override IEnumerable<JSONNode> Children { get { return list; } }

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0) sb.Append(',');
				list[i].Write(sb);
			}
			sb.Append(']');
		}
	}

	// What a missing key or index reads as: equal to null until something is set on it, then it joins
	// its parent (under its key, or appended to an array) as the value, object or array that was set.
	internal class JSONLazyCreator : JSONNode
	{
		readonly JSONNode parent;
		readonly string key;
		JSONNode made;

		public JSONLazyCreator(JSONNode aParent, string aKey) { parent = aParent; key = aKey; }

		JSONNode Make(JSONNode n)
		{
			if (made is not null) return made;
			made = n;
			if (parent is not null)
			{
				if (key == null) parent.Add(n);
				else parent.Add(key, n);
			}
			return n;
		}

		public override JSONNode this[string aKey]
		{
			get { return made is not null ? made[aKey] : new JSONLazyCreator(this, aKey); }
			set { Make(new JSONClass())[aKey] = value; }
		}
		public override JSONNode this[int aIndex]
		{
			get { return made is not null ? made[aIndex] : new JSONLazyCreator(this, null); }
			set { Make(new JSONArray())[aIndex] = value; }
		}
		public override void Add(string aKey, JSONNode aItem)
		{
			if (aKey == null) Make(new JSONArray()).Add(aItem);
			else Make(new JSONClass()).Add(aKey, aItem);
		}
		public override string Value { get { return made is not null ? made.Value : ""; } set { SetData(value, true); } }
		public override int Count { get { return made is not null ? made.Count : 0; } }
		public override bool IsNull { get { return made is null || made.IsNull; } }
		public override IEnumerable<JSONNode> Children { get { return made is not null ? made.Children : base.Children; } }
		internal override void SetData(string d, bool q)
		{
			if (made is not null) made.SetData(d, q);
			else Make(new JSONData(d, q));
		}
		internal override void Write(StringBuilder sb) { if (made is not null) made.Write(sb); else sb.Append("null"); }
	}
}
