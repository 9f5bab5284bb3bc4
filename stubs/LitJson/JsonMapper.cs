// Stand-in for LitJson (not LitJson's code): ToObject and JsonData[key].ToString(), on System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LitJson
{
	public class JsonData
	{
		readonly JsonNode node;

		public JsonData(JsonNode node)
		{
			this.node = node;
		}

		public JsonData this[string prop_name]
		{
			get
			{
				if (!node.AsObject().TryGetPropertyValue(prop_name, out JsonNode n)) throw new KeyNotFoundException(prop_name);
				return new JsonData(n);
			}
		}

		public override string ToString()
		{
			if (node == null) return "";
			if (node is JsonValue v && v.GetValueKind() == JsonValueKind.String) return v.GetValue<string>();
			return node.ToJsonString();
		}
	}

	public static class JsonMapper
	{
		public static JsonData ToObject(string json)
		{
			return new JsonData(JsonNode.Parse(json));
		}
	}
}
