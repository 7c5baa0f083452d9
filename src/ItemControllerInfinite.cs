using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 無限ループするUIスクロールのアイテム
/// </summary>
[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerInfinite : UIBehaviour, IInfiniteScrollSetup
{
  /// <summary>
  /// コンストラクタ.
  /// </summary>
  public ItemControllerInfinite()
  {
  }

  /// <summary>
  /// セットアップ後処理.
  /// </summary>
  public void OnPostSetupItems()
  {
    // Items are refreshed only after setup finishes, since the listener is added here.
    GetComponent<InfiniteScroll>().onUpdateItem.AddListener(OnUpdateItem);
    // なんとなく無効化
    GetComponentInParent<ScrollRect>().movementType = ScrollRect.MovementType.Unrestricted;
  }

  /// <summary>
  /// アイテム更新.
  /// </summary>
  /// <param name="itemCount">アイテム数.</param>
  /// <param name="obj">更新するオブジェクト.</param>
  public void OnUpdateItem(int itemCount, GameObject obj)
  {
    // Throws if obj has no Item on itself or its children.
    Item item = obj.GetComponentInChildren<Item>();

    item.UpdateItem(itemCount);
  }
}
