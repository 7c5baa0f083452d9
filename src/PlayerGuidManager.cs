/*
 * Reading guid can also write: a missing or empty stored value is replaced by a new 36-character
 * hyphenated GUID, which is saved at once for later reads.
 */
using System;

/// <summary>
/// 端末ごとのプレイヤーGUID。初回に生成してPlayerPrefsに保存し、以後は同じものを返す
/// </summary>
public static class PlayerGuidManager {

	public static string guid {
		get {
			string result = PlayerPrefsX.GetString(NORRENIAPlayerPrefsKey.PlayerGuid, string.Empty);
			if (string.IsNullOrEmpty(result)) {
				result = Guid.NewGuid().ToString();
				PlayerPrefsX.SetStringAndSave(NORRENIAPlayerPrefsKey.PlayerGuid, result);
			}
			return result;
		}
	}
}
