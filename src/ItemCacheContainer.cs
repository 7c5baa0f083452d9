/*
 * Pools list item components for reuse: PutItem parks an item under a hidden child object and
 * GetItem hands back the oldest parked one.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ItemCacheContainer : MonoBehaviour
{
    private List<ItemBase> itemCacheList = new List<ItemBase>();

    private GameObject _cacheContainer;
    private GameObject cacheContainer
    {
        get
        {
            // Created on first use and left inactive, so every item reparented under it is hidden.
            if(_cacheContainer == null)
            {
                _cacheContainer = new GameObject("CacheContainer");
                _cacheContainer.SetActive(false);
                _cacheContainer.transform.parent = transform;
            }
            return _cacheContainer;
        }
    }

    public static ItemCacheContainer instance
    {
        get { return SingletonComponentContainer.GetInstance<ItemCacheContainer>(); }
    }

    public void onDestroy()
    {
        DestroyImmediate(gameObject);
    }

    public ItemBase GetItem()
    {
        // Throws when the pool is empty; callers must check HasItem first.
        ItemBase icon = itemCacheList[0];
        itemCacheList.RemoveAt(0);
        return icon;
    }

    public void PutItem(ItemBase icon)
    {
        itemCacheList.Add(icon);
        // Reparenting under the inactive container hides the item.
        icon.transform.parent = cacheContainer.transform;
    }

    public bool HasItem()
    {
        return itemCacheList.Count > 0;
    }
}
