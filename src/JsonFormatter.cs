using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class JsonFormatter {

	/// <summary>
	/// JSONをインデントして読みやすくする。JSONでなければそのまま返す
	/// </summary>
	public static string FormatJson(string json) {
		try {
			var options = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
			JsonNode node = JsonNode.Parse(json);
			return node == null ? json : node.ToJsonString(options);
		} catch (JsonException) {
			return json;
		}
	}
}
