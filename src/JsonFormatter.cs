/*
 * Re-indents JSON text by parsing it with MiniJSON and rebuilding it. Objects and arrays get one
 * member per line, indented two spaces per level of depth.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class JsonFormatter {

	private const int IndentSize = 2;

	/// <summary>
	/// JSONをインデントして読みやすくする。JSONでなければそのまま返す
	/// </summary>
	public static string FormatJson(string json) {
		object value = MiniJSON.Json.Deserialize(json);
		if (value == null) {
			// When Deserialize gives null, the input text is returned unchanged.
			return json;
		}
		StringBuilder builder = new StringBuilder();
		Append(builder, value, 0);
		return builder.ToString();
	}

	/// <summary>
	/// オブジェクトと配列は一要素一行で、深さの分だけ字下げする
	/// </summary>
	private static void Append(StringBuilder builder, object value, int depth) {
		Dictionary<string, object> dictionary = value as Dictionary<string, object>;
		List<object> list = value as List<object>;
		if (dictionary == null && list == null) {
			builder.Append(MiniJSON.Json.Serialize(value));
			return;
		}
		IEnumerable<KeyValuePair<string, object>> items = dictionary != null
			? dictionary.Select(aPair => new KeyValuePair<string, object>(MiniJSON.Json.Serialize(aPair.Key) + ": ", aPair.Value))
			: list.Select(aItem => new KeyValuePair<string, object>("", aItem));
		builder.Append(dictionary != null ? "{" : "[");
		bool isEmpty = true;
		foreach (KeyValuePair<string, object> item in items) {
			// {"a":[1]} becomes "{", a newline, two spaces and "\"a\": [", a newline, four spaces
			// and "1", a newline, two spaces and "]", then a newline and "}". An empty object
			// stays "{}".
			builder.Append(isEmpty ? "\n" : ",\n").Append(' ', (depth + 1) * IndentSize).Append(item.Key);
			Append(builder, item.Value, depth + 1);
			isEmpty = false;
		}
		if (!isEmpty) {
			builder.Append("\n").Append(' ', depth * IndentSize);
		}
		builder.Append(dictionary != null ? "}" : "]");
	}
}
