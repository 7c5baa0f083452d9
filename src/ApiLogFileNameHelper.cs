/*
 * Builds log file names for API calls by filling a name template with a timestamp and parts of the
 * request URL. The template is read lazily from a text file on first use, falls back to a built-in
 * default if that read fails, and is cached in a static field shared by every call. GetFileName
 * splits the URL path at "/api/" into a base part and an action part, turns their dots and slashes
 * into underscores, substitutes each placeholder, then collapses doubled underscores.
 * GetFileNameDefault skips the template and flattens the whole URL instead.
 */
using System;
using System.IO;

/// <summary>
/// ログ機能でのログファイルの名前を取得するヘルパー
/// </summary>
public class ApiLogFileNameHelper
{
    /// <summary>
    /// Cached template; null or empty means it is loaded again on the next read, so setting it to
    /// an empty string forces a reload from the file.
    /// </summary>
    private static string _fileNameFormat = null;
    private static readonly string[] pathSeparators = new string[] { "/api/" };

    public static string fileNameFormat
    {
        get
        {
            // ログファイル名のフォーマットが未設定であれば
            if (string.IsNullOrEmpty(_fileNameFormat))
            {
                // テキストを読もうと試みる。
                try
                {
                    // A relative path, so it resolves against the process's current working
                    // directory.
                    _fileNameFormat = File.ReadAllText( "Log/ApiLogFileNameFormat.txt");
                }
                // テキストの読み込みに失敗した場合
                catch(Exception)
                {
                    // デフォルトのフォーマットを設定する。
                    _fileNameFormat = "[datetime]_[scheme]_[host]_[base_path]_api_[action_path].json";
                }
            }
            return _fileNameFormat;
        }
        set
        {
            _fileNameFormat = value;
        }
    }

    public static string GetFileName(string url)
    {
        return GetFileName(url, DateTime.Now);
    }

    public static string GetFileName(string url, DateTime datetime)
    {
        var uri = new Uri(url);

        // ログファイル名の要素
        var _datetime = datetime.ToString("yyyyMMdd_HHmmss_fff");
        var _scheme = uri.Scheme;
        var _host = uri.Host;
        var _splited = uri.LocalPath.Split(pathSeparators,StringSplitOptions.None);
        var _basePath = _splited[0].Trim('/').Replace(".","_").Replace("/","_");
        // The path must contain "/api/", otherwise Split yields one element and index 1 throws; if
        // "/api/" occurs twice, only the text between the first and second occurrence is used.
        var _actionPath = _splited[1].Trim('/').Replace(".", "_").Replace("/", "_");

        // ログファイル名のフォーマット
        var _fileNameFormat = fileNameFormat;
        // ログファイル名のフォーマットの変数をデータにて置き換える
        _fileNameFormat = _fileNameFormat.Replace("[datetime]", _datetime);
        _fileNameFormat = _fileNameFormat.Replace("[scheme]", _scheme);
        _fileNameFormat = _fileNameFormat.Replace("[host]", _host);
        _fileNameFormat = _fileNameFormat.Replace("[base_path]", _basePath);
        _fileNameFormat = _fileNameFormat.Replace("[action_path]", _actionPath);

        // 以下は項目が空白の場合、_が2つになる可能性のあるものに対しての処理
        _fileNameFormat = _fileNameFormat.Replace("__", "_");

        return _fileNameFormat;
    }

    public static string GetFileNameDefault(string url)
    {
        var _fileName = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
        var fixUrl = url.Replace(".", "_").Replace("/", "_").Replace(":", string.Empty).Replace("__", "_");
        _fileName += "_" + fixUrl + ".json";
        return _fileName;
    }
}
