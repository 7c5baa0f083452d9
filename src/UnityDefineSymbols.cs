using UnityEngine;

//-------------------------------------------------------------------------
// unity define symbols indicator
//-------------------------------------------------------------------------
// http://docs.unity3d.com/Manual/PlatformDependentCompilation.html
public static class UnityDefineSymbols {

	//-------------------------------------------------------------------------
	// Unity Editor系
	//-------------------------------------------------------------------------
	public static bool isUnityEditor {
		get {
#if UNITY_EDITOR
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityEditorWin {
		get {
#if UNITY_EDITOR_WIN
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityEditorOSX {
		get {
#if UNITY_EDITOR_OSX
			return true;
#else
			return false;
#endif
		}
	}

	//-------------------------------------------------------------------------
	// Unity Player系
	//-------------------------------------------------------------------------
	public static bool isUnityStandaloneOSX {
		get {
#if UNITY_STANDALONE_OSX
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityStandaloneWin {
		get {
#if UNITY_STANDALONE_WIN
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityStandaloneLinux {
		get {
#if UNITY_STANDALONE_LINUX
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityStandalone {
		get {
#if UNITY_STANDALONE
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityWebPlayer {
		get {
#if UNITY_WEBPLAYER
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityWii {
		get {
#if UNITY_WII
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityAndroid {
		get {
#if UNITY_ANDROID
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityPS3 {
		get {
#if UNITY_PS3
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityPS4 {
		get {
#if UNITY_PS4
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityXBox360 {
		get {
#if UNITY_XBOX360
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityXBoxOne {
		get {
#if UNITY_XBOXONE
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityBlackBerry {
		get {
#if UNITY_BLACKBERRY
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityWP8 {
		get {
#if UNITY_WP8
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityMetro {
		get {
#if UNITY_METRO
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityWinRT {
		get {
#if UNITY_WINRT
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnityWebGL {
		get {
#if UNITY_WEBGL
			return true;
#else
			return false;
#endif
		}
	}
	//-------------------------------------------------------------------------
	// Unityバージョン系
	//-------------------------------------------------------------------------
	public static bool isUnity2_6 {
		get {
#if UNITY_2_6
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity2_6_1 {
		get {
#if UNITY_2_6_1
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity3_0 {
		get {
#if UNITY_3_0
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity3_0_0 {
		get {
#if UNITY_3_0_0
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity3_1 {
		get {
#if UNITY_3_1
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity3_2 {
		get {
#if UNITY_3_2
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity3_3 {
		get {
#if UNITY_3_3
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity3_4 {
		get {
#if UNITY_3_4
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity3_5 {
		get {
#if UNITY_3_5
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity4_0 {
		get {
#if UNITY_4_0
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity4_0_1 {
		get {
#if UNITY_4_0_1
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity4_1 {
		get {
#if UNITY_4_1
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity4_2 {
		get {
#if UNITY_4_2
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity4_3 {
		get {
#if UNITY_4_3
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity4_5 {
		get {
#if UNITY_4_5
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity4_6 {
		get {
#if UNITY_4_6
			return true;
#else
			return false;
#endif
		}
	}

	public static bool isUnity5_0 {
		get {
#if UNITY_5_0
			return true;
#else
			return false;
#endif
		}
	}
}
