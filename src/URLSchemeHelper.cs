/*
 * Reads and clears the URL that launched the app, and pulls parts out of it. On Android it asks
 * the current activity's intent for its data URI through JNI, and on iOS it reads a PlayerPrefs
 * string. In the editor and on other platforms the result is empty. Clearing swaps in an empty
 * Android intent or deletes the iOS key, so a handled link is not read again. Errors are caught
 * and produce empty results.
 */
using System;
using UnityEngine;

/// <summary>
/// URLスキームヘルパクラス
/// </summary>
public class URLSchemeHelper
{
    /// <summary>
    /// URLスキームを取得する
    /// </summary>
    /// <returns>URLスキーム</returns>
    public static string GetURLScheme()
    {
        Debug.Log("URLSchemeHelper#GetURLScheme -in-");
        string _urlString = string.Empty;

        // Android is checked before iOS; any other platform returns an empty string.
        if( Config.isAndroid)
        {
            _urlString = GetURLSchemeAndroid();
        }
        else if( Config.isIOS)
        {
            _urlString = GetURLSchemeIOS();
        }

        return _urlString;
    }

    /// <summary>
    /// URLスキームをクリアする
    /// </summary>
    public static void ClearURLScheme()
    {
        if( Config.isAndroid)
        {
            ClearURLSchemeAndroid();
        }
        else if( Config.isIOS)
        {
            ClearURLSchemeIOS();
        }
    }

    /// <summary>
    /// Android版URLスキームの取得
    /// </summary>
    /// <returns>URLスキーム</returns>
    private static string GetURLSchemeAndroid()
    {
// 端末用のビルド(Androidの場合)
        string _urlString = string.Empty;
        // The JNI calls are not made in the editor, so the result stays empty there.
        if (!Application.isEditor)
        {
            try
            {
                // activityからURLスキーム情報を取得する
                AndroidJavaClass _unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject _activityObj = _unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
                DebugScreen.Log("currentActivityObj=" + _activityObj.Call<String>("toString"));

                AndroidJavaObject _intentObj = _activityObj.Call<AndroidJavaObject>("getIntent");
                DebugScreen.Log("intentObj=" + _intentObj.Call<String>("toString"));

                AndroidJavaObject _uriObj = _intentObj.Call<AndroidJavaObject>("getData");
                // Any failure in this JNI chain is caught, leaving the result empty.
                _urlString += _uriObj.Call<String>("toString");
            }
            catch
            {
            }
        }

        return _urlString;
    }

    /// <summary>
    /// iOS版URLスキームの取得
    /// </summary>
    /// <returns>URLスキーム</returns>
    private static string GetURLSchemeIOS()
    {
        // プレイヤー設定からURLスキームを取得する。
        return PlayerPrefs.GetString("niku_url_scheme", string.Empty);
    }

    /// <summary>
    /// @brief Android版URLスキームをクリアする
    /// </summary>
    private static void ClearURLSchemeAndroid()
    {
// 端末用のビルド(Androidの場合)
        if (!Application.isEditor)
        {
            // Failures are swallowed, so clearing never throws.
            try
            {
                // アクティビティから受け取ったインテント情報のクリア
                AndroidJavaClass _unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject _activityObj = _unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
                DebugScreen.Log("currentActivityObj=" + _activityObj.Call<String>("toString"));

                // Replaces the activity's intent with an empty one so a later GetURLScheme call
                // doesn't read the same link again.
                _activityObj.Call("setIntent", new AndroidJavaObject("android.content.Intent"));
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// @brief iOS版URLスキームをクリアする
    /// </summary>
    private static void ClearURLSchemeIOS()
    {
        // プレイヤー設定からURLスキーム取得の情報の削除
        PlayerPrefs.DeleteKey("niku_url_scheme");
        // プレイヤー設定に保存
        PlayerPrefs.Save();
    }

    /// <summary>
    /// URLスキームからアクション名を取得する
    /// </summary>
    /// <returns>アクション名</returns>
    public static string GetAction(string urlScheme)
    {
        var action = string.Empty;

        try
        {
            var uri = new Uri(urlScheme);

            action = uri.LocalPath;
        }
        catch
        {
        }

        // An unparsable or empty string returns an empty action.
        return action;
    }

    /// <summary>
    /// URLスキームからクエリパラメータのバリューを取得する
    /// </summary>
    /// <returns>クエリパラメータのバリュー</returns>
    private static string GetQueryParamValues(string urlScheme,string key)
    {
        var value = string.Empty;

        try
        {
            var uri = new Uri(urlScheme);
            var query = uri.Query;

            // Parsing failures are caught and return an empty value.
            var dict = query.GetQueryParameters();

            // A missing key also yields an empty string.
            if (dict.ContainsKey(key))
            {
                value = dict[key];
            }
        }
        catch
        {
        }

        return value;
    }
}
