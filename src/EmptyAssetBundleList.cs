using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// List with no bundles: version 0, every lookup answers false, and each call returns a new empty
/// name list.
/// </summary>
public class EmptyAssetBundleList : IAssetBundleList {

	public EmptyAssetBundleList()
	{
	}

	public long currentVersion {
		get {
			return 0;
		}
	}

	public bool HasAssetBundle(string assetBundleName)
	{
		return false;
	}

	public bool HasCache(string assetBundleName)
	{
		return false;
	}

	public Hash128 GetAssetBundleHash(string assetBundleName)
	{
		return Hash128.Parse (string.Empty);
	}


	public List<string> GetAssetBundleNameList()
	{
		return new	List <string>();
	}
}
