/*
 * Marks a pooled copy free and hides it for PoolManager.Get to reuse.
 */
using UnityEngine;

public class PoolItem : MonoBehaviour
{
    public GameObject prefab;
    public bool inUse;

    public void PutBackInPool()
    {
        inUse = false;
        gameObject.SetActive(false);
    }
}
