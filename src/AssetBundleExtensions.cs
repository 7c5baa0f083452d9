using System;
using System.Linq;
using UnityEngine;

public static class AssetBundleExtensions {

	/// <summary>
	/// アセットバンドルの主アセットを読み込む
	/// </summary>
	/// <returns>The primary asset.</returns>
	/// <param name="thisVal">This value.</param>
	public static UnityEngine.Object LoadPrimaryAsset(this AssetBundle thisVal) {

		UnityEngine.Object asset = null;

		// Takes the first asset path that contains "/" + bundle name + ".", e.g. bundle "hero"
		// matches ".../hero.prefab".
		var assetName = "/" + thisVal.name + ".";
		var assetBundleName = thisVal.GetAllAssetNames().ToList().Find(aAssetBundleName => aAssetBundleName.Contains(assetName));
		asset = thisVal.LoadAsset(assetBundleName);

		return asset;
	}
}
