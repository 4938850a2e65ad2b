using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out copies of prefabs and takes them back, so that they are made only once.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager script = null;
    private List<PoolItem> _items = new List<PoolItem>();

    void Awake()
    {
        script = this;
    }

    public GameObject Get(GameObject prefab, bool inactive)
    {
        PoolItem item = _items.Find(i => i.prefab == prefab && !i.inUse);
        if (item == null)
        {
            item = Instantiate(prefab).AddComponent<PoolItem>();
            item.prefab = prefab;
            _items.Add(item);
        }
        item.inUse = true;
        item.gameObject.SetActive(!inactive);
        return item.gameObject;
    }

    /// <summary>
    /// Puts back up to count copies of the prefab that are in use; all of them when count is negative.
    /// </summary>
    public void PutAllBackOfType(GameObject prefab, int count)
    {
        foreach (PoolItem item in _items)
        {
            if (count != 0 && item.prefab == prefab && item.inUse)
            {
                item.PutBackInPool();
                count--;
            }
        }
    }
}
