using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// コンフィグデバッグ画面のページ(UGUI用)
/// </summary>
public class UGUIConfigDebugScreenPage : ConfigDebugScreenPage
{
  /// <summary>
  /// ページ数テキスト.
  /// </summary>
  [SerializeField]
  private Text pageNumText;
  /// <summary>
  /// タイトルテキスト.
  /// </summary>
  [SerializeField]
  private Text titleText;
  /// <summary>
  /// コンフィグテキスト.
  /// </summary>
  [SerializeField]
  private Text configText;

  /// <summary>
  /// ページ数テキスト.
  /// </summary>
  protected override string pageNumStr
  {
    // Each property reads and writes its Text directly, so the shown string is the stored value;
    // all three fields must be assigned or access throws.
    get { return this.pageNumText.text; }
    set { this.pageNumText.text = value; }
  }

  /// <summary>
  /// タイトルテキスト.
  /// </summary>
  protected override string titleStr
  {
    get { return this.titleText.text; }
    set { this.titleText.text = value; }
  }

  /// <summary>
  /// コンフィグテキスト.
  /// </summary>
  protected override string configStr
  {
    get { return this.configText.text; }
    set { this.configText.text = value; }
  }
}
