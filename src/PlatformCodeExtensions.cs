/*
 * Looks up a purchasing platform name for a PlatformCode and returns an empty string for codes not
 * in the table. As declared, the table is empty, so every code gives an empty string.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PlatformCodeExtensions {

	static readonly Dictionary<PlatformCode, string> platformCodeNameDict = new Dictionary<PlatformCode, string>  {
    };

	public static string GetPurchasingPlatformName ( this PlatformCode thisVal ) {

		string platformName = string.Empty; 

		if (platformCodeNameDict.ContainsKey (thisVal)) {
			platformName = platformCodeNameDict [thisVal];
		}

		return platformName;
	}
}
