/*
 * Ties a uGUI Button, its base Image and its label Text to the base button's enabled state and
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UGUIボタン.
/// </summary>
public class UGUIButton : NORRENIAButton
{
  [SerializeField]
  private Image baseImage;
  [SerializeField]
  private Text labelText;

  // 画像のデフォルトの色
  private Color originalBaseImageColor = Color.white;
  // ラベルのデフォルトの色
  private Color originalLabelTextColor = Color.white;

  /// <summary>
  /// 初期化処理.
  /// </summary>
  public void Awake()
  {
    // Keeps the inspector colors so that dimming always starts from these, not from a color that
    // was already dimmed.
    this.originalBaseImageColor = this.baseImage.color;
    this.originalLabelTextColor = this.labelText.color;
  }

  /// <summary>
  /// ボタン表示のテキスト.
  /// </summary>
  public override string text
  {
    get
    {
      // With no label assigned, reading gives an empty string and setting does nothing.
      return this.labelText != null ? this.labelText.text : string.Empty;
    }
    set
    {
      if (this.labelText != null)
      {
        this.labelText.text = value;
      }
    }
  }

  /// <summary>
  /// 状態を更新する.
  /// </summary>
  protected override void UpdateState()
  {
    this.GetComponent<Button>().enabled = this.isEnabled;
    // Disabled multiplies every channel by 0.5, so white (1,1,1,1) becomes (0.5,0.5,0.5,0.5),
    // alpha included.
    this.baseImage.color = this.originalBaseImageColor * (this.isEnabled ? 1f : 0.5f);
    this.labelText.color = this.originalLabelTextColor * (this.isEnabled ? 1f : 0.5f);
  }
}
