using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// デモシーン上に選択中のアセット情報を表示するパネル
/// </summary>
public class DemoSceneHUDPanel : MonoBehaviour
{
	[SerializeField]
	private RawImage iconRawImage;
	[SerializeField]
	private Text titleText;

	AssetData mAssetInfo;

	void Start()
	{
		// Null when the scene is opened without a selection, and the labels then keep their scene
		// defaults.
		mAssetInfo = DataManager.SelectedAssetInfo;
		if (mAssetInfo != null) {
			iconRawImage.texture = mAssetInfo.IconTexture;
			titleText.text = mAssetInfo.Title;
		}
	}

	public void OnClickIcon()
	{
		Debug.Log(name + "#OnClickIcon -in-");

		// The numeric store id is appended directly, for example 12345 gives ".../content/12345".
		// Without a selected asset there is no page to open.
		if (mAssetInfo != null) {
			Application.OpenURL("https://www.assetstore.unity3d.com/#/content/" + mAssetInfo.AssetId);
		}
	}

	public void OnClickBack()
	{
		Debug.Log(name + "#OnClickBack -in-");
		GoogleAnalytics.instance.TrackAppview("BaseScene");

		UnityEngine.SceneManagement.SceneManager.LoadScene("BaseScene");
	}
}
