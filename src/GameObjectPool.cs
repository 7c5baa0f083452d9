using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Pool to re-use disposable game objects
/// </summary>
public class GameObjectPool : MonoBehaviour
{
    public static GameObjectPool instance
    {
        get
        {
            return SingletonComponentContainer.GetInstance<GameObjectPool>();
        }
    }

    // ================================================================================
    // FIELDS
    // --------------------------------------------------------------------------------

    private Dictionary<string, List<GameObject>> objectCacheListDict =
        new Dictionary<string, List<GameObject>>();

    // ================================================================================
    // PRIVATE METHODS
    // --------------------------------------------------------------------------------

    private List<GameObject> GetObjectCacheList(string groupName)
    {
        // A group name seen for the first time gets an empty list, so unknown groups act as empty
        // instead of throwing.
        if (!this.objectCacheListDict.ContainsKey(groupName))
        {
            this.objectCacheListDict[groupName] = new List<GameObject>();
        }

        // Destroyed Unity objects compare as false, so entries destroyed while pooled are dropped
        // here. Counts and lookups then see only live objects.
        this.objectCacheListDict[groupName].RemoveAll(aObjectCache => !aObjectCache);

        return this.objectCacheListDict[groupName];
    }

    // ================================================================================
    // PUBLIC METHODS
    // --------------------------------------------------------------------------------

    /// <summary>
    /// Get a game object from game object pool
    /// </summary>
    public T Get<T>(string groupName) where T : Component
    {
        return this.Get(groupName).SafeGetComponent<T>();
    }

    /// <summary>
    /// Get a game object from game object pool
    /// This method assumes there's a cached object as caller already checked 
    /// </summary>
    public GameObject Get(string groupName)
    {
        List<GameObject> objectCacheList = this.GetObjectCacheList(groupName);
        // Throws ArgumentOutOfRangeException when the group is empty, so call HasGameObject first.
        // Taking from the front returns the oldest stored object first.
        var result = objectCacheList[0];
        objectCacheList.RemoveAt(0);
        return result;
    }

    /// <summary>
    /// Put a game object to game object pool
    /// </summary>
    public void Put(string groupName, GameObject gameObject)
    {
        List<GameObject> objectCacheList = this.GetObjectCacheList(groupName);
        // There is no duplicate check, so putting the same object twice stores it twice, and it
        // can be handed out twice.
        objectCacheList.Add(gameObject);
        gameObject.SetParent(this);
    }

    /// <summary>
    /// Check if there are game objects in cache
    /// </summary>
    public bool HasGameObject(string groupName)
    {
        List<GameObject> objectCacheList = this.GetObjectCacheList(groupName);
        return objectCacheList.Count > 0;
    }
}
