/*
 * Finds a bundle's primary asset as the first asset path containing "/" plus the bundle name plus
 * a dot, then loads it by that path.
 */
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

		var assetNamePart = "/" + thisVal.name + ".";
		// Find yields null when no asset path matches, and that null is then passed to LoadAsset.
		var primaryAssetName = thisVal.GetAllAssetNames().ToList().Find(aAssetName => aAssetName.Contains(assetNamePart));
		return thisVal.LoadAsset(primaryAssetName);
	}
}
