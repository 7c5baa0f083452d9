using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// データをラップしてDictionary#GetValueの型キャストの手間を省く
/// </summary>
public abstract class AbsDataWrapper
{
	/// <summary>
	/// The dictionary is held by reference, never copied, so GetData callers and the wrapper see
	/// the same entries and any write shows up in both.
	/// </summary>
	protected Dictionary<string, object> mData;

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="data">Jsonデータ</param>
	public AbsDataWrapper(Dictionary<string, object> data)
	{
		mData = data;
	}

	/// <summary>
	/// 中のデータを返す
	/// </summary>
	/// <returns>Jsonデータ</returns>
	public Dictionary<string, object> GetData()
	{
		return mData;
	}

	/// <summary>
	/// 中のデータのコピーを返す
	/// </summary>
	/// <returns>Jsonデータ</returns>
	public Dictionary<string, object> GetCloneData()
	{
		// This is a shallow copy: nested dictionaries and lists are still shared with the wrapped
		// data.
		return new Dictionary<string, object>(mData);
	}

	/// <summary>
	/// 中のデータをJson文字列にして返す
	/// </summary>
	/// <returns>Jsonデータ</returns>
	public string GetJsonString()
	{
		return MiniJSON.Json.Serialize(mData);
	}

	/// <summary>
	/// デバッグ用にデータ内部をログに吐く
	/// </summary>
	public void DumpData()
	{
		Debug.Log(GetType().Name + " " + this + " data=" + GetJsonString());
	}

	/// <summary>
	/// 指定したキーのデータに対応したDataWrapperを返す
	/// </summary>
	/// <returns>DataWrapperのインスタンス</returns>
	/// <param name="key">指定キー</param>
	protected DataWrapper GetDataWrapper(string key)
	{
		return new DataWrapper(GetData(key));
	}

	/// <summary>
	/// Jsonデータから指定したデータ内容を参照
	/// </summary>
	/// <returns>Jsonデータ</returns>
	protected Dictionary<string, object> GetData(string key)
	{
		Dictionary<string, object> data;
		// A missing key or a non-object value yields a new empty dictionary, so lookups on it fall
		// back to their defaults instead of throwing. The empty dictionary is not stored back.
		if (mData.ContainsKey(key) && mData[key] is Dictionary<string, object>) {
			data = (Dictionary<string, object>)mData[key];
		} else {
			data = new Dictionary<string, object>();
		}
		return data;
	}
	
	/// <summary>
	/// 文字列を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	protected string GetStringValue(string key, string defaultValue = "")
	{
		return mData.GetValueOrDefault(key, defaultValue).ToString();
	}

	/// <summary>
	/// INT型の値を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	protected int GetIntValue(string key, int defaultValue = 0)
	{
		// Convert rounds fractional numbers to the nearest even integer (2.5 gives 2). It throws
		// OverflowException beyond the int range and FormatException for text such as "abc".
		return Convert.ToInt32(mData.GetValueOrDefault(key, defaultValue));
	}
	
	/// <summary>
	/// 0以上のINT型の値を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	protected uint GetUIntValue(string key, uint defaultValue = 0)
	{
		// A negative value such as -1 throws OverflowException rather than wrapping.
		return Convert.ToUInt32(mData.GetValueOrDefault(key, defaultValue));
	}

	/// <summary>
	/// GetUIntValueに、指定キー値が空文字列であるかのチェックを加える
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	protected uint GetUIntValueWithBlankCheck(string key, uint defaultValue = 0)
	{
		// An empty string would make Convert.ToUInt32 throw FormatException, so it returns the
		// default instead.
		if (GetStringValue(key, string.Empty) == string.Empty) {
			return defaultValue;
		}
		return GetUIntValue(key, defaultValue);
	}

	/// <summary>
	/// float型の値を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	protected float GetFloatValue(string key, float defaultValue = 0f)
	{
		return Convert.ToSingle(mData.GetValueOrDefault(key, defaultValue));
	}
	
	/// <summary>
	/// boolean型の値を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	protected bool GetBoolValue(string key, bool defaultValue = false)
	{
		// Any non-zero number counts as true, so 2 is true and 0 is false.
		return GetIntValue(key, defaultValue ? 1 : 0) != 0;
	}
	
	/// <summary>
	/// 語尾にListがつくやつを取り出すときに使う為のメソッド
	/// </summary>
	/// <param name="key">Key.</param>
	protected List<Dictionary<string, object>> GetDataList(string key)
	{
		List<Dictionary<string, object>> dictionaryList = new List<Dictionary<string, object>>();
		if (mData.ContainsKey(key)) {
			// Only a missing key gives an empty list. A value that is not a list, or holds a
			// non-object element, throws InvalidCastException.
			List<object> list = (List<object>)this.mData[key];
			foreach (object o in list) {
				dictionaryList.Add((Dictionary<string, object>)o);
			}
		}
		return dictionaryList;
	}
}
