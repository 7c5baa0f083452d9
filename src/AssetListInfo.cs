/*
 * Wraps the product list JSON and exposes its "results" entries as AssetData.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetListInfo : AbsDataWrapper
{
	const string KeyResults = "results";   //シーンリスト配列

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="data">Data.</param>
	public AssetListInfo(Dictionary<string, object> data) : base(data)
	{
	}

	List<AssetData> mResults;
	/// <summary>
	/// シーン一覧リストを返す
	/// </summary>
	/// <value>The results.</value>
	public List<AssetData> Results {
		get {
			// Built once on first access and cached; entries without a registered demo scene are
			// dropped.
			if (mResults == null) {
				mResults = new List<AssetData>();
				foreach (Dictionary<string,object> data in GetDataList(KeyResults)) {
					AssetData assetData = new AssetData(data);
					if (assetData.HasDemoScene) {
						mResults.Add(assetData);
					}
				}
			}
			return mResults;
		}
	}
}
