using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ログデバッグ画面のページ(UGUI用)
/// </summary>
public class UGUILogDebugScreenPage : LogDebugScreenPage
{
  /// <summary>
  /// ログテキスト.
  /// </summary>
  [SerializeField]
  private Text logText;

  /// <summary>
  /// ログ文字列.
  /// </summary>
  protected override string logString
  {
    // The whole log lives in one Text; logText must be assigned.
    get { return this.logText.text; }
    set { this.logText.text = value; }
  }
}
