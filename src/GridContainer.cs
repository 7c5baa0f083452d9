/*
 * Shows one item per entry of a data list under a scroll view's content. Callers set the handlers
 * and the list first, then call RefreshAllItem. That call returns every current item to
 * ItemCacheContainer, takes cached items back or creates new ones from the prefab, and sets each
 * item up with its data, the select handler and its index. SaveScrollPosition and RefreshAllItem
 * pass the vertical scroll offset through DataManager.ScrollPosition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// データの数だけアイテムを並べるグリッド。アイテムはItemCacheContainerで使い回す
/// </summary>
public class GridContainer : BaseScript {

	[SerializeField]
	private ItemBase itemPrefab = null;

	[SerializeField]
	private ScrollRect scrollRect = null;

	private Action<ItemParam> onSelectItem;
	private Action<ItemBase> onUpdateItem;
	private List<object> dataList = new List<object>();
	private readonly List<ItemBase> itemList = new List<ItemBase>();

	public void SetEventHandler(Action<ItemParam> onSelectItem, Action<ItemBase> onUpdateItem) {
		this.onSelectItem = onSelectItem;
		this.onUpdateItem = onUpdateItem;
	}

	public void SetDataList(List<object> dataList) {
		// The list is stored by reference, so later changes to it appear at the next refresh.
		this.dataList = dataList;
	}

	/// <summary>
	/// 今のアイテムをキャッシュに戻し、データごとにアイテムを用意し直す。スクロール位置は保存した位置に戻す
	/// </summary>
	public void RefreshAllItem() {
		// All items are returned before any are taken, so items from the previous refresh can be
		// reused in this one.
		itemList.ForEach(aItem => ItemCacheContainer.instance.PutItem(aItem));
		itemList.Clear();

		for (int i = 0; i < dataList.Count; i++) {
			ItemBase item;
			if (ItemCacheContainer.instance.HasItem()) {
				item = ItemCacheContainer.instance.GetItem();
				item.transform.SetParent(scrollRect.content, false);
			} else {
				item = NORRENIATools.AddChild(scrollRect.content.gameObject, itemPrefab.gameObject).GetComponent<ItemBase>();
			}
			item.SetUp(new ItemParam(dataList[i], onSelectItem, i));
			onUpdateItem.Call(item);
			itemList.Add(item);
		}

		// Only the y offset is restored; x keeps its current value.
		scrollRect.content.anchoredPosition = new Vector2(scrollRect.content.anchoredPosition.x, DataManager.ScrollPosition);
	}

	public ItemBase GetItemAt(int index) {
		// Throws ArgumentOutOfRangeException for an index at or past the number of items built by
		// the last refresh.
		return itemList[index];
	}

	public void SaveScrollPosition() {
		DataManager.ScrollPosition = scrollRect.content.anchoredPosition.y;
	}
}
