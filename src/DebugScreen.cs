/*
 * Keeps an in-memory list of recent debug log lines for an on-screen debug surface and mirrors
 * each entry to the Unity console. All public Log methods funnel into LogInner, which does nothing
 * unless Config.isDebug is set; otherwise it forwards the full message to the console, trims and
 * colors it, appends it, drops the oldest lines beyond the cap and raises onChanged so the view
 * can redraw. GetLogText joins the current lines for display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
///     デバッグ画面のサーフェス部分に描画するログを管理する静的クラス
/// </summary>
public class DebugScreen
{
	public enum LogLevel
	{
		Log,
		Warning,
		Error,
		Exception,
	}

	protected const int LogLineLengthMax = 100;
	protected const int LogLineCountMax = 45;

	/// <summary>
	/// Shared static buffer holding the oldest line first; every caller reads and writes the same
	/// list.
	/// </summary>
	protected static List<string> logLineList = new List<string> ();

	public static  event Action onChanged = null;

	/// <summary>
	///     通常のログを書き込む
	///
	///     標準の UnityEngine.Debug.Log のように、ログを記録し、表示を更新する
	/// </summary>
	/// <param name="message">Message.</param>
	public static void Log (string message)
	{
		LogInner (message);
	}

	/// <summary>
	///     警告ログを書き込む
	///
	///     標準の UnityEngine.Debug.LogWarning のように、ログを記録し、表示を更新する
	/// </summary>
	/// <param name="message">Message.</param>
	public static void LogWarning (string message)
	{
		LogInner (message, LogLevel.Warning);
	}

	/// <summary>
	///     エラーログを記録する
	///
	///     標準の UnityEngine.Debug.LogError のように、ログを記録し、表示を更新する
	/// </summary>
	/// <param name="message">Message.</param>
	public static void LogError (string message)
	{
		LogInner (message, LogLevel.Error);
	}

	/// <summary>
	///     例外を記録する
	/// </summary>
	/// <param name="message"></param>
	public static void LogException (string message)
	{
		LogInner (message, LogLevel.Exception);
	}

	/// <summary>
	///     例外を記録する
	/// </summary>
	/// <param name="exception"></param>
	public static void LogException (System.Exception exception)
	{
		LogException (exception.ToString ());
	}

	/// <summary>
	///     ログをクリアする
	/// </summary>
	public static void Clear ()
	{
		if (Config.isDebug) {
			logLineList.Clear ();

			onChanged.Call ();
		}
	}

	/// <summary>
	///     ログ全文取得
	/// </summary>
	public static string GetLogText ()
	{
		StringBuilder builder = new StringBuilder ();
		// Each line gets a trailing newline, so an empty list yields an empty string.
		logLineList.ForEach(aLogLine => builder.Append(aLogLine + "\n"));
		return builder.ToString();
	}

	private static void LogInner(string message, LogLevel logLevel = LogLevel.Log)
	{
		if (Config.isDebug)
		{
			switch (logLevel)
			{
				case LogLevel.Warning:
					UnityEngine.Debug.LogWarning(message);
					break;
				case LogLevel.Error:
				case LogLevel.Exception:
					UnityEngine.Debug.LogError(message);
					break;
				default:
					UnityEngine.Debug.Log(message);
					break;
			}

			// Truncation happens before coloring so the color markup is never cut off; a
			// 150-character message reaches the console whole but is stored as its first 100
			// characters.
			if (message.Length > LogLineLengthMax)
			{
				message = message.Substring(0, LogLineLengthMax);
			}
			message = GetColoredMessage(message, logLevel);

			logLineList.Add(message);

			// With a cap of 45, adding the 46th line removes index 0, so the list keeps the newest
			// 45.
			while (logLineList.Count > LogLineCountMax)
			{
				logLineList.RemoveAt(0);
			}

			onChanged.Call();
		}
	}

	private static string GetColoredMessage(string message, LogLevel logLevel)
	{
		var resultMessage = message;
		if (logLevel == LogLevel.Warning)
		{
			resultMessage = message.ToColorText("FFFF00");
		}
		else if (logLevel == LogLevel.Error)
		{
			resultMessage = message.ToColorText("FF0000");
		}
		else if (logLevel == LogLevel.Exception)
		{
			resultMessage = message.ToColorText("FF0000");
		}
		return resultMessage;
	}

}
