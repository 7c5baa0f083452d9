/*
 * Answers by name whether an asset bundle exists and whether it is cached, and gives its Hash128,
 * along with the list version and all bundle names.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ダウンロードできるアセットバンドルの一覧
/// </summary>
public interface IAssetBundleList {
	long currentVersion { get; }
	bool HasAssetBundle(string assetBundleName);
	bool HasCache(string assetBundleName);
	Hash128 GetAssetBundleHash(string assetBundleName);
	List<string> GetAssetBundleNameList();
}
