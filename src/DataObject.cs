/*
 * Wraps a string-keyed dictionary built from JSON, and subclasses read and write typed fields
 * through the protected accessors. A missing key, or a key holding null, gives the default value.
 * A nested object returned by GetDataObject shares its dictionary with the parent, so writes to
 * the child show up in the parent's data and in ToJsonString.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// JSONオブジェクトを保持し、型付きで読み書きするデータの基底クラス
/// </summary>
public class DataObject
{
	public Dictionary<string, object> data { get; private set; }

	#region Constructor

	public DataObject()
	{
		data = new Dictionary<string, object>();
	}

	public DataObject(string json) : this()
	{
		SetData(json);
	}

	public DataObject(Dictionary<string, object> data)
	{
		// A null argument becomes an empty dictionary. The dictionary is kept by reference, so the
		// DataObject(DataObject) constructor shares its data with the source object.
		this.data = data ?? new Dictionary<string, object>();
	}

	public DataObject(DataObject dataObject) : this(dataObject.data)
	{
	}

	#endregion Constructor

	/// <summary>
	/// 中身が空のオブジェクト。nullの代わりに使う
	/// </summary>
	public static T GetNullObject<T>() where T : DataObject, new()
	{
		return new T();
	}

	/// <summary>
	/// JSON文字列で中身を置き換える。オブジェクトでなければ空になる
	/// </summary>
	public void SetData(string json)
	{
		// Any result that is not a JSON object, such as an array or a scalar, leaves the object
		// empty.
		data = MiniJSON.Json.Deserialize(json) as Dictionary<string, object> ?? new Dictionary<string, object>();
	}

	public string ToJsonString()
	{
		return MiniJSON.Json.Serialize(data);
	}

	#region Accessors

	protected int GetInt(string key, int defaultValue = 0)
	{
		object value;
		// Stored values of other numeric types are converted by Convert.ToInt32, which throws on
		// non-numeric text or on values out of the int range.
		return data.TryGetValue(key, out value) && value != null ? Convert.ToInt32(value) : defaultValue;
	}

	protected void SetInt(string key, int value)
	{
		data[key] = value;
	}

	protected string GetString(string key, string defaultValue = "")
	{
		object value;
		return data.TryGetValue(key, out value) && value != null ? value.ToString() : defaultValue;
	}

	protected void SetString(string key, string value)
	{
		data[key] = value;
	}

	/// <summary>
	/// Config.DateTimeFormatの文字列を日時にする。無ければDateTime.MinValue
	/// </summary>
	protected DateTime GetDateTime(string key)
	{
		string text = GetString(key, null);
		// ParseExact throws FormatException when the stored text does not match
		// Config.DateTimeFormat.
		return text == null ? DateTime.MinValue : DateTime.ParseExact(text, Config.DateTimeFormat, CultureInfo.InvariantCulture);
	}

	protected void SetDateTime(string key, DateTime value)
	{
		SetString(key, value.ToString(Config.DateTimeFormat, CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// 入れ子のオブジェクトを同じ辞書を共有して返す。無ければ空のオブジェクト(キーは追加しない)
	/// </summary>
	protected T GetDataObject<T>(string key) where T : DataObject, new()
	{
		T result = new T();
		object value;
		if (data.TryGetValue(key, out value) && value is Dictionary<string, object>) {
			// The new T uses the stored dictionary itself rather than a copy.
			result.data = (Dictionary<string, object>)value;
		}
		return result;
	}

	protected void SetDataObject(string key, DataObject value)
	{
		// Passing null stores a null value under the key, and the getters treat that value as
		// missing.
		data[key] = value == null ? null : value.data;
	}

	#endregion Accessors
}
