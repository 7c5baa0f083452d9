/*
 * Wraps one asset record from the product list JSON, reading id, title and hotness from its top
 * level and price, rating and icon URL from nested objects through temporary wrappers. The demo
 * scene is not stored here but looked up by AssetId in DataManager, so HasDemoScene and
 * DemoSceneFilename depend on the scene master.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// シーン情報
/// </summary>
public class AssetData : AbsDataWrapper
{
	const string KeyAssetId = "id";    //id
	const string KeyTitle = "title";    //タイトル
	const string KeyKeyImage = "keyimage";    //keyimage
	const string KeyKeyImageIcon75 = "icon75";    //アイコン
	const string KeyRating = "rating";    //rating
	const string KeyRatingAverage = "average";    //平均評価
	const string KeyPrice = "price";    //価格
	const string KeyPriceUsdText = "USD_TEXT";    //価格
	const string KeyHotness = "hotness";    //hotness

	public AssetData(Dictionary<string, object> data) : base(data)
	{
	}

	/// <summary>
	/// AssetStoreのアセットID
	/// </summary>
	/// <value>The asset identifier.</value>
	public uint AssetId { 
		get {
			return GetUIntValue(KeyAssetId);
		}
	}

	/// <summary>
	/// AssetStoreのアセットのタイトル
	/// </summary>
	/// <value>The title.</value>
	public string Title { 
		get {
			return GetStringValue(KeyTitle, string.Empty);
		}
	}

	/// <summary>
	/// AssetStoreのアセットの価格
	/// </summary>
	/// <value>The price.</value>
	public string Price { 
		get {
			// A missing or non-object "price" gives an empty wrapper, so the price reads "Free".
			return GetDataWrapper(KeyPrice).GetStringValue(KeyPriceUsdText, "Free");
		}
	}

	string DemoScenePath {
		get {
			return DataManager.GetDemoSceneInfo(AssetId).DemoScenePath;
		}
	}

	public string DemoSceneFilename {
		get {
			string filename;
			if (HasDemoScene) {
				string[] demoSceneFilenames = DemoScenePath.Split('/');
				// Keeps the last path segment and strips ".unity", e.g. "Assets/Demo/Fire.unity"
				// gives "Fire".
				filename = demoSceneFilenames[demoSceneFilenames.Length-1];
				filename = filename.Replace(".unity", string.Empty);
			} else {
				filename = string.Empty;
			}
			return filename;
		}
	}

	public bool HasDemoScene {
		get {
			// Ids without a scene entry get DemoSceneInfo.Null, whose path is empty, so this is
			// false.
			return DemoScenePath != string.Empty;
		}
	}

	string IconFileUrl {
		get {
			return GetDataWrapper(KeyKeyImage).GetStringValue(KeyKeyImageIcon75, string.Empty);
		}
	}

	string IconFilename {
		get {
			string[] iconFileUrlParts = IconFileUrl.Split('/');
			string filename = iconFileUrlParts[iconFileUrlParts.Length-1];
			// Keeps the text before the first dot, e.g. ".../abc.png" gives "abc"; an empty URL
			// gives an empty name.
			filename = filename.Split('.')[0];
			return filename;
		}
	}

	public Texture IconTexture {
		get {
			string textureFilePath = "02_Icon/" + IconFilename;
			// Yields null when no texture resource has that name.
			return Resources.Load(textureFilePath) as Texture;
		}
	}

	public float RatingAverage {
		get {
			return GetDataWrapper(KeyRating).GetFloatValue(KeyRatingAverage, 0f);
		}
	}

	public string RatingStr {
		get {
			string ratingStr = string.Empty;
			if (RatingAverage == 0f) {
				ratingStr = "-";
			} else {
				float ratingAverage = RatingAverage;
				// Adds ★ per whole point and ☆ only for a remainder above 0.5: 3.7 gives "★★★☆",
				// while 3.4 gives "★★★".
				for (float count = ratingAverage; count > 0; count--) {
					if (count >= 1f) {
						ratingStr += "★";
					} else if (count > 0.5f) {
						ratingStr += "☆";
					}
				}
			}
			return ratingStr;
		}
	}

	public float Hotness {
		get {
			return GetFloatValue(KeyHotness, 0f);
		}
	}
}
