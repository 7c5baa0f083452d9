/*
 * Converts Unity's RuntimePlatform into the game's PlatformCode: the iPhone player maps to IOS and
 * Android to Android. Every other platform, including the Editor and desktop players, falls back
 * to Android.
 */
using System.Collections.Generic;
using UnityEngine;

public static class RuntimePlatformExtension
{
	static readonly Dictionary<RuntimePlatform, PlatformCode> runtimeCodeDict = new Dictionary<RuntimePlatform, PlatformCode>  { 
		{RuntimePlatform.IPhonePlayer, PlatformCode.IOS }, 
		{RuntimePlatform.Android, PlatformCode.Android } ,
    };

	public static PlatformCode GetPlatformCode ( this RuntimePlatform thisValue ) {

    	var platformCode = PlatformCode.Android;

		if (runtimeCodeDict.ContainsKey (thisValue)) {
			platformCode = runtimeCodeDict[thisValue];
		} 

		return platformCode;
	}
}
