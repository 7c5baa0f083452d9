/*
 * Loads audio clips by asking the AssetBundleLoader singleton for the bundle named after the clip,
 * then decoding that bundle into an AudioClip for the callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetBundleManager : MonoBehaviourSingleton<AssetBundleManager> {

    AssetBundleLoader loader { get { return MonoBehaviourSingleton<AssetBundleLoader>.instance; } }

    public void GetAudioClip(string clipName, System.Action<AudioClip> onComplete)
    {
        Debug.Log (name + "#GetAudioClip clipName=" + clipName);
        loader.LoadAssetBundle (clipName, delegate(AssetBundle assetBundle) {
            onComplete.Call(AudioClipAssetBundleDecoder.DecodeAssetBundle(assetBundle));
        });
    }

    public IEnumerator GetAudioClipCo(string clipName, System.Action<AudioClip> onComplete)
    {
        bool isWaiting = true;
        GetAudioClip (clipName, delegate (AudioClip audioClip) {
            onComplete.Call (audioClip);
            isWaiting = false;
        });

        // isWaiting is cleared only after the caller's handler has run, so the coroutine ends
        // after that handler. If the callback never comes, it waits forever.
        yield return new WaitWhile (() => isWaiting);
    }
}
