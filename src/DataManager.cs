/*
 * Holds master data loaded from Resources: the asset list from "01_MasterData/ProductList" and the
 * id-to-demo-scene map from "01_MasterData/scene", each parsed on first access and cached. Static
 * properties carry the selected asset and list scroll position between scenes, and
 * GetDemoSceneInfo is the lookup AssetData uses to find its scene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// アセット情報とデモシーン情報を管理する
/// </summary>
public class DataManager : MonoBehaviour
{

	/// <summary>
	/// （singleton）インスタンスへの参照
	/// </summary>
	protected static DataManager sInstance = null;
	/// <summary>
	/// Gets (singleton)インスタンス.
	/// </summary>
	public static DataManager Instance {
		get {
			// Created on first access as its own GameObject that survives scene loads.
			if (sInstance == null) {
				GameObject gameObject = new GameObject("DataManager");
				DontDestroyOnLoad(gameObject);
				sInstance = gameObject.AddComponent<DataManager>();
			}
			return sInstance;
		}
		
	}

	/// <summary>
	/// 選択されたサンプルへの参照
	/// </summary>
	/// <value>The selected asset info.</value>
	public static AssetData SelectedAssetInfo {
		get;
		set;
	}

	/// <summary>
	/// パーティクル一覧画面でスクロールViewがどれだけスクロールしているか
	/// </summary>
	/// <value>The scroll position.</value>
	public static float ScrollPosition {
		get;
		set;
	}

	AssetListInfo mAssetListInfo;
	/// <summary>
	/// 全アセット情報
	/// </summary>
	/// <value>The asset list info.</value>
	public AssetListInfo AssetListInfo {
		get {
			if (mAssetListInfo == null) {
				TextAsset textAsset = Resources.Load("01_MasterData/ProductList") as TextAsset;
				// The file's top level must be a JSON object.
				Dictionary<string, object> json = (Dictionary<string, object>)MiniJSON.Json.Deserialize(textAsset.text);
				mAssetListInfo = new AssetListInfo(json);
			}
			return mAssetListInfo;
		}
	}

	/// <summary>
	/// シーンの登録情報
	/// </summary>
	Dictionary<uint, DemoSceneInfo> mAssetIdSceneNameDictionary;
	/// <summary>
	/// シーンの登録情報
	/// </summary>
	/// <value>The asset identifier scene name dictionary.</value>
	Dictionary<uint, DemoSceneInfo> AssetIdSceneNameDictionary {
		get {
			if (mAssetIdSceneNameDictionary == null) {
				// Filled in a local and stored only after the loop, so a failed parse leaves the
				// cache null and the next access retries.
				Dictionary<uint, DemoSceneInfo> _assetIdSceneNameDictionary = new Dictionary<uint, DemoSceneInfo>();
				TextAsset textAsset = Resources.Load("01_MasterData/scene") as TextAsset;
				// The file must be a JSON array of objects; a repeated id keeps its last entry.
				List<object> dataList = (List<object>)MiniJSON.Json.Deserialize(textAsset.text);
				foreach (object data in dataList) {
					DemoSceneInfo demoSceneInfo = new DemoSceneInfo((Dictionary<string, object>)data);
					_assetIdSceneNameDictionary[demoSceneInfo.AssetId] = demoSceneInfo;
				}
				mAssetIdSceneNameDictionary = _assetIdSceneNameDictionary;
			}
			return mAssetIdSceneNameDictionary;
		}
	}

	/// <summary>
	/// 対応パーティクル一覧
	/// </summary>
	/// <value>The asset identifier set.</value>
	public HashSet<uint> assetIdSet {
		get {
			// A new set is built on every read.
			HashSet<uint> assetIdSet = new HashSet<uint>();
			foreach (uint assetId in AssetIdSceneNameDictionary.Keys) {
				assetIdSet.Add(assetId);
			}
			return assetIdSet;
		}
	}

	public static DemoSceneInfo GetDemoSceneInfo(uint assetId)
	{
		// Unknown ids return the one shared empty instance, whose path is empty.
		DemoSceneInfo demoSceneInfo = DemoSceneInfo.Null;
		if (Instance.AssetIdSceneNameDictionary.ContainsKey(assetId)) {
			demoSceneInfo = Instance.AssetIdSceneNameDictionary[assetId];
		}
		return demoSceneInfo;
	}

}
