using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleLoader : MonoBehaviourSingleton<AssetBundleLoader>, IAssetBundleList {
	/// <summary>
	/// Every query and load below goes to this list, so SetAssetBundleList should be called before
	/// relying on the results.
	/// </summary>
	IAssetBundleList assetBundleList = new EmptyAssetBundleList();

	/// <summary>
	/// Callbacks are keyed by URL and hash, so concurrent requests for the same bundle version
	/// share one download.
	/// </summary>
	Dictionary<string, Action<AssetBundle>> callbackDictionary = new Dictionary<string, Action<AssetBundle>>();

	public void SetAssetBundleList(IAssetBundleList assetBundleList) {
		this.assetBundleList = assetBundleList;
	}

	/// <summary>
	/// バンドルリストにあるならtrue
	/// キャッシュが存在しないならtrue
	/// </summary>
	public bool NeedsDownload(string assetBundleName) {
		// A bundle needs downloading only when it is listed and not yet cached.
		return HasAssetBundle(assetBundleName)
		&& !HasCache(assetBundleName);
	}

	public long currentVersion {
		get {
			return assetBundleList.currentVersion;
		}
	}

	public bool HasAssetBundle(string assetBundleName) {
		return assetBundleList.HasAssetBundle(assetBundleName);
	}

	public bool HasCache(string assetBundleName) {
		return assetBundleList.HasCache(assetBundleName);
	}

	public Hash128 GetAssetBundleHash(string assetBundleName) {
		return assetBundleList.GetAssetBundleHash(assetBundleName);
	}

	public List<string> GetAssetBundleNameList() {
		return assetBundleList.GetAssetBundleNameList();
	}

	public void LoadAssetBundle(string filename, Action<AssetBundle> onComplete) {
		StartCoroutine(LoadAssetBundleCo(filename
		, (AssetBundle assetBundle) => {
			onComplete.Call(assetBundle);
		}));
	}

	public IEnumerator LoadAssetBundleCo(string assetBundleName, Action<AssetBundle> onComplete
	, Action<float> onProgress = null) {
		var existsAssetBundle = assetBundleList.HasAssetBundle(assetBundleName);
		if(existsAssetBundle) {
			// assetBundleNameで発行されたhashでキャッシュから取ってくる
			var hash = assetBundleList.GetAssetBundleHash(assetBundleName);
			var url = Config.GetAssetBundleFileUrl(assetBundleName, hash);
			// Waits for the cache system to be ready before loading from cache.
			while (!Caching.ready) {
				yield return null;
			}
			var key = string.Format("{0}_{1}", url, hash);
			if(callbackDictionary.ContainsKey(key)) {
				// A later request for an in-flight download only adds its callback; it gets no
				// progress reports.
				callbackDictionary[key] += onComplete;
			} else {
				callbackDictionary[key] = onComplete;

				using(WWW www = WWW.LoadFromCacheOrDownload(url, hash)) {
					www.threadPriority = ThreadPriority.Low;
					while (!www.isDone) {
						yield return null;
						onProgress.Call(www.progress);
					}

					AssetBundle assetBundle = null;
					// An error or a missing bundle passes null to every waiting callback.
					if(www.error == null && www.assetBundle != null) {
						assetBundle = www.assetBundle;
						assetBundle.name = assetBundleName;
					}
					// 処理待ちしてる人が居る場合居るのでCallbackを評価する
					callbackDictionary[key].Call(assetBundle);
					// Removing the key lets a later request start a fresh load. The bundle is
					// unloaded with false just after, so callbacks must use it during the call;
					// objects already loaded from it stay alive.
					callbackDictionary.Remove(key);

					// アセットのcashがlocalCacheに入ったので読み書きしてた分は用無し
					if(assetBundle != null)
						assetBundle.Unload(false);
				}
			}
		} else {
			// An unlisted bundle completes at once with null.
			onComplete.Call(null);
		}
	} 
}
