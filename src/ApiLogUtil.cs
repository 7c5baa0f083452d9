/*
 * Writes debug logs under a Log folder at the project root and reads back saved master logs and
 * test data. Each write entry point returns at once unless UnityDefineSymbols.isUnityEditor is
 * true. API logging flattens the request and response to strings, builds a sectioned text body,
 * names the file through ApiLogFileNameHelper, and passes it to WriteFile. WriteFile creates any
 * missing folders and then replaces the file's contents.
 */
using System;
using System.IO;
using UnityEngine;

public static class ApiLogUtil
{
    /// <summary>
    /// プロジェクト直下に作成されるフォルダのフルパス
    /// </summary>
    public static readonly string LogFolderName = "/Log";
    /// <summary>
    /// In the editor Application.dataPath is the Assets folder, so "/.." puts Log beside Assets at
    /// the project root.
    /// </summary>
    public static readonly string LogFolderPath = Application.dataPath + "/.." + LogFolderName;

    /// <summary>
    /// Masterログの出力フォルダパスを取得
    /// </summary>
    public static readonly string MasterLogFolderPath = LogFolderPath + "/Master";

    /// <summary>
    /// APIログの出力フォルダパスを取得
    /// </summary>
    public static readonly string ApiLogFolderPath = LogFolderPath + "/API";

    /// <summary>
    /// Photonログの出力フォルダパスを取得
    /// </summary>
    public static readonly string PhotonLogFolderPath = LogFolderPath + "/Photon";

    /// <summary>
    /// テストデータのフォルダパス
    /// </summary>
    public static readonly string TestDataFolderName = "/TestData";
    /// <summary>
    /// Resolved the same way as the log folder, beside Assets.
    /// </summary>
    public static readonly string TestDataFolderPath = Application.dataPath + "/.." + TestDataFolderName;

    /// <summary>
    /// 指定情報(Masterログ用)
    /// </summary>
    /// <param name="filename">ファイル名</param>
    /// <param name="text">書き込むテキスト</param>
    public static void WriteToMasterLogFile(string filename, string text)
    {
        if (!UnityDefineSymbols.isUnityEditor)
        {
            return;
        }

        // ログファイル名
        var _todayText = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
        // Each call writes two copies: a timestamped file that builds up a history and
        // "<filename>.json", which is overwritten with the newest text; writing with "master"
        // refreshes the file GetMasterJsonLog reads.
        var _filename = _todayText + "_" + filename + ".json";

        //-----------------------------
        // ログの出力
        // Debugログのたまったディレクトリと、常に更新しているファイルに出力する
        //-----------------------------
        string _hourilyFilePath = MasterLogFolderPath + "/" + _filename;
        string _allStackFilePath = MasterLogFolderPath + "/" + filename + ".json";

        // Formatted once and reused for both copies.
        var outputTextFormatted = JsonFormatter.FormatJson(text);
        WriteFile(_hourilyFilePath, outputTextFormatted);
        WriteFile(_allStackFilePath, outputTextFormatted);
    }

    public static void WriteToAPILogFile(ApiRequest request,ApiResponse response)
    {
        // UnityEditorでなければ
        if (!UnityDefineSymbols.isUnityEditor)
        {
            return;
        }

        // Converts the request and response objects to strings and delegates to the string
        // overload; the query string is passed through unchanged.
        WriteToAPILogFile(
            request.url,
            request.method.ToString(),
            request.headers.ToKeyValueString(),
            request.queryParameter,
            response.headers.ToKeyValueString(),
            response.error.ToJsonString(),
            response.ToJsonString()
        );
    }

    /// <summary>
    /// APIログを書き込む
    /// </summary>
    public static void WriteToAPILogFile( string url, string method, string requestHeaders , string parameters, string responseHeaders , string errorCode, string response)
    {
        // UnityEditorでなければ
        if (!UnityDefineSymbols.isUnityEditor)
        {
            return;
        }

        // ログファイル名
        var _filename = ApiLogFileNameHelper.GetFileName( url);

        //-----------------------------
        // ログの出力
        //-----------------------------
        string _hourilyFilePath = ApiLogFolderPath + "/" + _filename;

        // 書き込むテキスト
        var _parameters = parameters.Replace( "?" , string.Empty ).Replace( "&" , "\n" ).Trim( '\n' );


        // Sections are fixed headings, each followed by its value on the next line; the parameters
        // "?a=1&b=2" are listed as "a=1" and "b=2" on separate lines, since every "?" is removed
        // and every "&" becomes a newline.
        var outputText = string.Empty;
        outputText += "■リクエスト\n";
        outputText += "○URL\n" + url + "\n";
        outputText += "○メソッド\n" + method + "\n";
        outputText += "○ヘッダー\n" + requestHeaders + "\n";
        outputText += "○パラメータ\n" + _parameters + "\n";
        outputText += "\n";
        outputText += "■レスポンス\n";
        outputText += "○ヘッダー\n" + responseHeaders + "\n";
        outputText += "○エラーコード\n" + errorCode + "\n";
        outputText += "○コンテンツ\n" + JsonFormatter.FormatJson( response ) + "\n";

        WriteFile( _hourilyFilePath , outputText );
    }

    public static void WriteFile( string filepath , string text )
    {
        // UnityEditorでなければ
        if (!UnityDefineSymbols.isUnityEditor)
        {
            return;
        }

        var _directoryPath = Path.GetDirectoryName( filepath );

        // フォルダ階層が生成しているか確認し、無ければ下層ごと生成
        CreateFolders( _directoryPath );

        // CreateText creates the file or truncates an existing one, so each write replaces the
        // whole contents.
        var _finfo = new FileInfo( filepath );

        // ファイルを出力する
        var _streamWriter = _finfo.CreateText();
        _streamWriter.Write( text );
        _streamWriter.Flush();
        _streamWriter.Close();
    }

    public static string GetMasterJsonLog()
    {
        // Throws if master.json has not been written yet.
        using (StreamReader _stream = File.OpenText( MasterLogFolderPath + "/master.json" ))
        {
            return _stream.ReadToEnd();
        }
    }

    public static string GetTestData(string filename)
    {
        // The file name is taken relative to the TestData folder at the project root.
        using (StreamReader _stream = File.OpenText(TestDataFolderPath + "/" + filename))
        {
            return _stream.ReadToEnd();
        }
    }

    /// <summary>
    /// @brief 指定フォルダ階層のフォルダを全て生成
    /// </summary>
    /// <param name="path"></param>
    private static void CreateFolders( string path )
    {
        // Creates every missing level of the path and does nothing if the folder already exists.
        Directory.CreateDirectory( path );
    }
}
