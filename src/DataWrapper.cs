using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// データをラップしてDictionary#GetValueの型キャストの手間を省く
/// </summary>
public class DataWrapper : AbsDataWrapper
{
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="data">Jsonデータ</param>
	public DataWrapper(Dictionary<string, object> data) : base(data)
	{
	}
	
	/// <summary>
	/// 指定したキーのデータに対応したDataWrapperを返す
	/// </summary>
	/// <returns>DataWrapperのインスタンス</returns>
	/// <param name="key">指定キー</param>
	public new DataWrapper GetDataWrapper(string key)
	{
		// Wraps the nested object under the key. A missing or non-object value gives an empty
		// wrapper.
		return base.GetDataWrapper(key);
	}

	/// <summary>
	/// 文字列を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	public new string GetStringValue(string key, string defaultValue = "")
	{
		// These public members hide the protected base ones with the same names. They only widen
		// access and forward unchanged.
		return base.GetStringValue(key, defaultValue);
	}

	/// <summary>
	/// INT型の値を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	public new int GetIntValue(string key, int defaultValue = 0)
	{
		return base.GetIntValue(key, defaultValue);
	}
	
	/// <summary>
	/// 0以上のINT型の値を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	public new uint GetUIntValue(string key, uint defaultValue = 0)
	{
		return base.GetUIntValue(key, defaultValue);
	}

	/// <summary>
	/// GetUIntValueに、指定キー値が空文字列であるかのチェックを加える
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	public new uint GetUIntValueWithBlankCheck(string key, uint defaultValue = 0)
	{
		// Blank strings and missing keys both return the default instead of throwing.
		return base.GetUIntValueWithBlankCheck(key, defaultValue);
	}

	/// <summary>
	/// float型の値を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	public new float GetFloatValue(string key, float defaultValue = 0f)
	{
		return base.GetFloatValue(key, defaultValue);
	}
	
	/// <summary>
	/// boolean型の値を返す
	/// </summary>
	/// <param name="key">キー</param>
	/// <param name="defaultValue">キーが存在しない場合に返されるデフォルト値</param>
	/// <returns></returns>
	public new bool GetBoolValue(string key, bool defaultValue = false)
	{
		// Non-zero numbers read as true.
		return base.GetBoolValue(key, defaultValue);
	}

	/// <summary>
	/// 語尾にListがつくやつを取り出すときに使う為のメソッド
	/// </summary>
	/// <param name="key">Key.</param>
	public new List<Dictionary<string, object>> GetDataList(string key)
	{
		// Throws if the value under the key is not a list of objects.
		return base.GetDataList(key);
	}
}
