using System;
using UnityEngine;

/// <summary>
/// 未処理の例外ハンドリングをするやつ
/// </summary>
public class ExceptionHandler
{
  /// <summary>
  /// コンストラクタ.
  /// </summary>
  public ExceptionHandler()
  {
  }

  /// <summary>
  /// シングルトンインスタンス.
  /// </summary>
  public static ExceptionHandler instance
  {
    get
    {
      return SingletonContainer.GetInstance<ExceptionHandler>();
    }
  }

  /// <summary>
  /// 初期化
  /// </summary>
  public void Init()
  {
    // Calling Init twice subscribes twice and reports each exception twice; Term removes one
    // subscription.
    Application.logMessageReceivedThreaded += LogCallbackHandler;
  }

  /// <summary>
  /// UnityのLogCallback
  /// </summary>
  private void LogCallbackHandler(string condition, string stackTrace, LogType type)
  {
    // log typeがexceptionの場合
    if (type == LogType.Exception && condition != null && stackTrace != null)
    {
      string message = condition + "\n" + stackTrace;
      // This callback can run on any thread, and only Exception logs are forwarded.
      DebugScreen.LogException(message);
    }
  }

  /// <summary>
  /// コールバックの削除
  /// </summary>
  public void Term()
  {
    Application.logMessageReceivedThreaded -= LogCallbackHandler;
  }
}
