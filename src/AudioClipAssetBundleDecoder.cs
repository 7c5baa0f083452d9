/*
 * Loads a bundle's primary asset as an AudioClip; a null bundle, or an asset that is not an
 * AudioClip, gives null.
 */
using UnityEngine;

public static class AudioClipAssetBundleDecoder {

	/// <summary>
	/// アセットバンドルの主アセットをAudioClipとして取り出す。バンドルが無ければnull
	/// </summary>
	public static AudioClip DecodeAssetBundle(AssetBundle assetBundle) {
		if (assetBundle == null) {
			return null;
		}
		return assetBundle.LoadPrimaryAsset() as AudioClip;
	}
}
