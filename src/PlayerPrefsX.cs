/*
 * Each setter and DeleteKey writes to disk right away through PlayerPrefs.Save. Bools are stored
 * as ints, 1 for true and 0 for false, so they share the int storage under the mapped key.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefsのラッパー。キーはConfig.GetPlayerPrefsKeyでプロダクトごとのキーにする
/// </summary>
public static class PlayerPrefsX {

	public static string GetString(string key, string defaultValue = "") {
		return PlayerPrefs.GetString(Config.GetPlayerPrefsKey(key), defaultValue);
	}

	public static int GetInt(string key, int defaultValue = 0) {
		return PlayerPrefs.GetInt(Config.GetPlayerPrefsKey(key), defaultValue);
	}

	public static bool GetBool(string key, bool defaultValue = false) {
		// Any nonzero stored int reads as true, so a value of 2 written by SetIntAndSave gives
		// true. The bool default is passed down as 1 or 0.
		return GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	public static void SetStringAndSave(string key, string value) {
		PlayerPrefs.SetString(Config.GetPlayerPrefsKey(key), value);
		PlayerPrefs.Save();
	}

	public static void SetIntAndSave(string key, int value) {
		PlayerPrefs.SetInt(Config.GetPlayerPrefsKey(key), value);
		PlayerPrefs.Save();
	}

	public static void SetBoolAndSave(string key, bool value) {
		SetIntAndSave(key, value ? 1 : 0);
	}

	public static void DeleteKey(string key) {
		PlayerPrefs.DeleteKey(Config.GetPlayerPrefsKey(key));
		PlayerPrefs.Save();
	}
}
