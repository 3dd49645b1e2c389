// Stand-in for the SimpleJSON plug-in (the members the game calls): parsing is System.Text.Json's.
// A key or index that is not there gives a node that equals null. LoadFromStream reads JSON text
// (what ToString writes).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
			using (JsonDocument doc = JsonDocument.Parse(aJSON, options)) return JSONNode.From(doc.RootElement);
		}
	}

	public class JSONNode
	{
		enum Kind { Missing, Null, Object, Array, String, Number, Bool }

		readonly Kind kind;
		readonly string text = "";
		readonly Dictionary<string, JSONNode> members;
		readonly List<JSONNode> items;

		JSONNode(Kind kind) { this.kind = kind; }
		JSONNode(Kind kind, string text) { this.kind = kind; this.text = text; }
		JSONNode(Dictionary<string, JSONNode> members) { kind = Kind.Object; this.members = members; }
		JSONNode(List<JSONNode> items) { kind = Kind.Array; this.items = items; }

		internal static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, JSONNode> members = new Dictionary<string, JSONNode>();
					foreach (JsonProperty p in e.EnumerateObject()) members[p.Name] = From(p.Value);
					return new JSONNode(members);
				case JsonValueKind.Array:
					List<JSONNode> items = new List<JSONNode>();
					foreach (JsonElement i in e.EnumerateArray()) items.Add(From(i));
					return new JSONNode(items);
				case JsonValueKind.String: return new JSONNode(Kind.String, e.GetString());
				case JsonValueKind.Number: return new JSONNode(Kind.Number, e.GetRawText());
				case JsonValueKind.True: return new JSONNode(Kind.Bool, "true");
				case JsonValueKind.False: return new JSONNode(Kind.Bool, "false");
				default: return new JSONNode(Kind.Null);
			}
		}

		/// <summary>
		/// The library's LoadFromStream reads the binary form that its SaveToStream writes, so a
		/// stream saved by the real library does not parse here.
		/// </summary>
		public static JSONNode LoadFromStream(Stream aData)
		{
			using (StreamReader reader = new StreamReader(aData, Encoding.UTF8, true, 1024, true)) return JSON.Parse(reader.ReadToEnd());
		}

		public JSONNode this[string aKey]
		{
			get { return members != null && members.TryGetValue(aKey, out JSONNode n) ? n : new JSONNode(Kind.Missing); }
			set { if (members != null) members[aKey] = value ?? new JSONNode(Kind.Null); }
		}

		public JSONNode this[int aIndex]
		{
			get { return items != null && aIndex >= 0 && aIndex < items.Count ? items[aIndex] : new JSONNode(Kind.Missing); }
		}

		public IEnumerable<JSONNode> Childs
		{
			get
			{
				if (members != null) return members.Values;
				if (items != null) return items;
				return new JSONNode[0];
			}
		}

		public string Value { get { return text; } }

		public int AsInt
		{
			get
			{
				if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
				return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? (int)d : 0;
			}
		}

		/// <summary>
		/// The library's AsBool answers true for any non-empty text that is not "true" or "false",
		/// so "yes" and "0" are true there. Here "0" is false, and so is any non-numeric text such
		/// as "yes".
		/// </summary>
		public bool AsBool
		{
			get
			{
				if (bool.TryParse(text, out bool b)) return b;
				return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) && d != 0;
			}
		}

		public static implicit operator string(JSONNode d) { return d == null ? null : d.text; }
		public static implicit operator JSONNode(string s) { return new JSONNode(Kind.String, s ?? ""); }

		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.kind == Kind.Missing || a.kind == Kind.Null;
			if (b == null) return aNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (Utf8JsonWriter w = new Utf8JsonWriter(ms)) Write(w);
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}

		void Write(Utf8JsonWriter w)
		{
			switch (kind)
			{
				case Kind.Object:
					w.WriteStartObject();
					foreach (KeyValuePair<string, JSONNode> p in members) { w.WritePropertyName(p.Key); p.Value.Write(w); }
					w.WriteEndObject();
					break;
				case Kind.Array:
					w.WriteStartArray();
					foreach (JSONNode i in items) i.Write(w);
					w.WriteEndArray();
					break;
				case Kind.String: w.WriteStringValue(text); break;
				case Kind.Number:
				case Kind.Bool: w.WriteRawValue(text); break;
				default: w.WriteNullValue(); break;
			}
		}
	}
}
