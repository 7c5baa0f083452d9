using System.Collections.Generic;

public static class StringExtensions_Url {

	/// <summary>
	/// Gets the query parameters.
	/// "?xxx=aa&yyy=bb" -> ["xxx"] = "aa", ["yyy"] = "bb"
	/// </summary>
	/// <returns>The query parameters.</returns>
	/// <param name="thisValue">This value.</param>
	public static Dictionary<string, string> GetQueryParameters(this string thisValue) {
		var ret = new Dictionary<string, string>();
		try {
			// Only the text between the first and second '?' is read. With no '?' this throws, and
			// the catch returns an empty dictionary.
			var url = thisValue.Split('?')[1];
			var pairs = url.Split('&');
			foreach( var pair in pairs ) {
				var kv = pair.Split('=');
				// Pieces without exactly one '=' are skipped, and a repeated key keeps its last
				// value. Values are not decoded.
				if( kv.Length == 2 ) {
					ret[kv[0]] = kv[1];
				}
			}
		}
		catch { /* FALLTHROUGH */ }
		return ret;
	}

	public static string GetQueryParameter(this string thisValue, string key) {
		var ret = string.Empty;
		try {
			// A missing key throws here and yields "", so an absent key and an empty value look
			// the same.
			var val = thisValue.GetQueryParameters()[key];
			ret = !string.IsNullOrEmpty(val) ? val : ret;
		}
		catch { /* FALLTHROUGH */ }
		return ret;
	}
}
