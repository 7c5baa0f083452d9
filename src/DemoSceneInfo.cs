using System.Collections.Generic;

/// <summary>
/// デモシーンの情報
/// </summary>
public class DemoSceneInfo : AbsDataWrapper
{
	const string KeyAssetId = "id";  //アセットストアのアセットID
	const string KeyDemoScenePath = "demo_scene_path"; //ビルド時のデモシーンパス

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="data">Jsonデータ</param>
	public DemoSceneInfo(Dictionary<string, object> data) : base(data)
	{
	}
	
	/// <summary>
	/// Gives the Null instance and the two-argument constructor an empty dictionary to write into.
	/// </summary>
	DemoSceneInfo () : base(new Dictionary<string, object>())
	{
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="assetId">アセットストアのアセットID</param>
	/// <param name="demoScenePath">ビルド時のデモシーンパス</param>
	public DemoSceneInfo(uint assetId, string demoScenePath) : this ()
	{
		AssetId = assetId;
		DemoScenePath = demoScenePath;
	}

	static DemoSceneInfo sNull = null;
	/// <summary>
	/// One shared instance is returned for every unknown id. Setting its properties would change
	/// the result for all of them.
	/// </summary>
	public static DemoSceneInfo Null {
		get {
			if (sNull == null) {
				sNull = new DemoSceneInfo();
			}
			return sNull;
		}
	}
	
	/// <summary>
	/// アセットストアのアセットID
	/// </summary>
	/// <value>The asset identifier.</value>
	public uint AssetId {
		get { 
			return GetUIntValue(KeyAssetId);
		}
		set {
			// Stores a uint, which the getter reads back through Convert.
			mData[KeyAssetId] = value;
		}
	}

	/// <summary>
	/// ビルド時のデモシーンパス
	/// </summary>
	/// <value>The demo scene path.</value>
	public string DemoScenePath {
		get { 
			// The empty-string default is what AssetData treats as having no demo scene.
			return GetStringValue(KeyDemoScenePath);
		}
		set {
			mData[KeyDemoScenePath] = value;
		}
	}
}
