/*
 * Sets the grid's spacing after the base class has repositioned the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UGUI用のグリッドレイアウトのボタン配置.
/// </summary>
public class UGUIButtonGrid : NORRENIAButtonGrid
{
  /// <summary>
  /// ボタンのグリッド.
  /// </summary>
  [SerializeField]
  private GridLayoutGroup buttonGrid;

  /// <summary>
  /// ボタンを配置し直す.
  /// </summary>
  protected override void Reposition()
  {
    base.Reposition();
    // Fewer than three children gives spacing (40,0), and three or more gives (10,0).
    float spacing = (this.buttonContainer.transform.childCount < 3) ? 40 : 10;
    this.buttonGrid.spacing = new Vector2(spacing, 0);
  }
}
