using UnityEngine;

/// <summary>
/// A puff of dust; it goes back to the pool when its lifetime is over.
/// </summary>
public class Dust : ParticleEffect
{
    public const float SCALE_DROP = 0.5f;
    public float lifetime = 0.5f;
    private float _age;

    void Update()
    {
        _age += Time.deltaTime;
        if (_age > lifetime)
        {
            _age = 0;
            GetComponent<PoolItem>().PutBackInPool();
        }
    }
}
