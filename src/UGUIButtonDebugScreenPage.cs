using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ボタンデバッグ画面のページ(UGUI用)
/// </summary>
public class UGUIButtonDebugScreenPage : ButtonDebugScreenPage
{
  /// <summary>
  /// カテゴリー名テキスト.
  /// </summary>
  [SerializeField]
  private Text categoryNameText;
  /// <summary>
  /// カテゴリー番号テキスト.
  /// </summary>
  [SerializeField]
  private Text categoryNumberText;

  /// <summary>
  /// カテゴリー名テキスト.
  /// </summary>
  protected override string categoryName
  {
    // Both Text fields must be assigned in the inspector; reading or writing a category value with
    // one unset throws.
    get { return this.categoryNameText.text; }
    set { this.categoryNameText.text = value; }
  }

  /// <summary>
  /// カテゴリー番号テキスト.
  /// </summary>
  protected override string categoryNumber
  {
    get { return this.categoryNumberText.text; }
    set { this.categoryNumberText.text = value; }
  }
}
