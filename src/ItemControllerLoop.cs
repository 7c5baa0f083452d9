/*
 * Loop-scroll item controller: when setup finishes, it sets the parent ScrollRect to unrestricted
 * movement and raises a flag. OnUpdateItem gives the item number to the Item found under the given
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// ループスクロールのアイテム
/// </summary>
[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerLoop : UIBehaviour, IInfiniteScrollSetup
{
  private bool isSetuped;

  /// <summary>
  /// セットアップ後処理.
  /// </summary>
  public void OnPostSetupItems()
  {
    // Unrestricted lets the content scroll past its bounds without being clamped or pulled back.
    GetComponentInParent<ScrollRect>().movementType = ScrollRect.MovementType.Unrestricted;
    isSetuped = true;
  }

  /// <summary>
  /// アイテム更新.
  /// </summary>
  /// <param name="itemCount">アイテム数.</param>
  /// <param name="obj">更新するオブジェクト.</param>
  public void OnUpdateItem(int itemCount, GameObject obj)
  {
    // Once setup has run, this flag makes OnUpdateItem return without touching the item.
    if (this.isSetuped)
    {
      return;
    }

    Item item = obj.GetComponentInChildren<Item>();

    item.UpdateItem(itemCount);
  }
}
