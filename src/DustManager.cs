/*
 * Spreads pooled dust puffs round a position. Awake publishes the instance through the static
 * script, which is what AddDust's callers use. Each puff is a copy of prefabDust from PoolManager,
 * offset by up to spread on x and y, and given the scale, layer and sorting order asked for.
 */
using UnityEngine;

public class DustManager : MonoBehaviour
{
    public static DustManager script = null;
    public GameObject prefabDust;

    void Awake()
    {
        script = this;
    }

    /// <summary>
    /// Takes amount puffs from the pool, each within spread of pos.
    /// </summary>
    public void AddDust(Vector3 pos, float scale, int layer, int amount, float spread, int sortingOrder)
    {
        for (int i = 0; i < amount; i++)
        {
            GameObject dust = PoolManager.script.Get(prefabDust, false);
            dust.transform.position = pos + new Vector3(Random.Range(-spread, spread), Random.Range(-spread, spread));
            dust.transform.localScale = new Vector3(scale, scale, scale);
            dust.layer = layer;
            dust.GetComponent<SpriteRenderer>().sortingOrder = sortingOrder;
        }
    }
}
