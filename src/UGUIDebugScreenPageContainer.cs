using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// デバッグ画面のページのコンテナ(UGUI用)
/// </summary>
public class UGUIDebugScreenPageContainer : DebugScreenPageContainer
{
  /// <summary>
  /// ページ名テキスト.
  /// </summary>
  [SerializeField]
  private Text pageNameText;

  /// <summary>
  /// ページ数テキスト.
  /// </summary>
  [SerializeField]
  private Text pageNumText;

  /// <summary>
  /// ページ名テキスト.
  /// </summary>
  protected override string pageNameStr
  {
    // Page name and number live only in their Text components; an unassigned field makes the
    // matching property throw.
    get { return this.pageNameText.text; }
    set { this.pageNameText.text = value; }
  }

  /// <summary>
  /// ページ数テキスト.
  /// </summary>
  protected override string pageNumStr
  {
    get { return this.pageNumText.text; }
    set { this.pageNumText.text = value; }
  }
}
