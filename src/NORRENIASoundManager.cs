/*
 * Plays a sound effect once through one serialized AudioSource. It takes the clip from an asset
 * bundle when AssetBundleLoader reports one for the clip name, and from Resources otherwise.
 */
using UnityEngine;

/// <summary>
/// 効果音を鳴らす。アセットバンドルにあればそこから、無ければResourcesから読み込む
/// </summary>
public class NORRENIASoundManager : MonoBehaviourSingleton<NORRENIASoundManager> {

	[SerializeField]
	private AudioSource seAudioSource = null;

	public void PlaySE(SeId seId) {
		if (MonoBehaviourSingleton<AssetBundleLoader>.instance.HasAssetBundle(seId.clipName)) {
			MonoBehaviourSingleton<AssetBundleManager>.instance.GetAudioClip(seId.clipName, PlayClip);
		} else {
			PlayClip(Resources.Load(seId.localFilename) as AudioClip);
		}
	}

	private void PlayClip(AudioClip audioClip) {
		// A missing resource, or one that is not an AudioClip, arrives here as null and plays
		// nothing.
		if (audioClip != null) {
			seAudioSource.PlayOneShot(audioClip);
		}
	}
}
