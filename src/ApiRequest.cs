/*
 * Describes one API call as a DataObject whose data holds the call's arguments, while subclasses
 * supply path and method. On every read, the getters build a string parameter map with the
 * player's session added. From that map they build a URL query string or a WWWForm, and they also
 * give a Hashtable copy of the headers set through PutHeader. Nothing is cached, so later changes
 * to data or session show up in the next read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class ApiRequest : DataObject
{
	public enum Method
	{
		Get,
		Post,
	}

	/// <summary>
	/// headers starts as an empty dictionary, so PutHeader and headerTable work before any header
	/// is set.
	/// </summary>
	public ApiRequest()
	{
		headers = new Dictionary<string, string>();
	}

	#region Api Properties

	public abstract string path { get; }
	public abstract Method method { get; }
	public virtual bool checkMasterUpdate { get { return true; } }

	#endregion Api Properties

	#region DynamicProperty: url

	public string url
	{
		get
		{
			return Config.ApiUrl + path;
		}
	}

	#endregion DynamicProperty: url

	#region DynamicProperty: parameters

	public Dictionary<string, object> parameters
	{
		get
		{
			// Each data value goes through GetParameter, so dictionaries and lists become JSON
			// text and other values become their ToString. The session is written afterwards under
			// "session" and replaces any data entry with that key.
			var paramsDict = new Dictionary<string, object>();
			foreach (KeyValuePair<string, object> item in data) {
				paramsDict[item.Key] = GetParameter(item.Value);
			}
			paramsDict["session"] = PlayerDataManager.instance.session;
			if (paramsDict.Count == 0 && method == Method.Post) {
				paramsDict["empty"] = "empty";
			}
			return paramsDict;
		}
	}

	#endregion DynamicProperty: parameters

	#region DynamicProperty: headers

	public Dictionary<string, string> headers { get; set; }

	#endregion DynamicProperty: headers

	#region DynamicProperty: queryParameter

	public string queryParameter
	{
		get
		{
			// Puts "?" before the first pair and "&" before each later one, escaping both key and
			// value. For parameters a=1 and session=abc this gives "?a=1&session=abc", in the
			// map's enumeration order.
			string result = string.Empty;
			var isFirst = true;
			foreach (KeyValuePair<string, object> param in parameters) {
				result += isFirst ? "?" : "&";
				result += WWW.EscapeURL(param.Key);
				result += "=";
				result += WWW.EscapeURL(GetParameter(param.Value));
				isFirst = false;
			}
			return result;
		}
	}

	#endregion DynamicProperty: queryParameter

	#region DynamicProperty: wwwForm

	public WWWForm wwwForm
	{
		get
		{
			WWWForm form = new WWWForm();
			foreach (KeyValuePair<string, object> param in parameters) {
				form.AddField(param.Key, GetParameter(param.Value));
			}
			return form;
		}
	}

	#endregion DynamicProperty: wwwForm

	#region DynamicProperty: headerTable

	public Hashtable headerTable
	{
		get
		{
			Hashtable result = new Hashtable();
			headers.ForEach(aPair => result.Add(aPair.Key, aPair.Value));
			return result;
		}
	}

	#endregion DynamicProperty: headerTable

	#region Tool Methods

	/// <summary>
	/// IDictionary is tested before IList, and any other value, strings included, goes through
	/// ToString. A null val therefore throws a NullReferenceException there.
	/// </summary>
	public static string GetParameter(object val)
	{
		string result = string.Empty;
		if (val is IDictionary) {
			result = MiniJSON.Json.Serialize(val);
		} else if (val is IList) {
			result = MiniJSON.Json.Serialize(val);
		} else {
			result = val.ToString();
		}
		return result;
	}

	public void PutHeader(string key, string val)
	{
		headers[key] = val;
	}

	#endregion Tool Methods

	#region Override Methods

	public override string ToString()
	{
		return string.Format("[ApiRequest: method={0}, url={1}, queryParameter={2}]", method, url, queryParameter);
	}

	#endregion Override Methods
}
