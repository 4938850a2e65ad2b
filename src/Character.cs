using UnityEngine;

/// <summary>
/// The long-legged character: tells of its first step and its death, and of how far its body has gone.
/// What moves its body (its legs' physics) is not in these scripts.
/// </summary>
public class Character : MonoBehaviour
{
    public static Character script;

    public event System.Action onFirstStep;
    public event System.Action onDie;

    public GameObject body;
    [SerializeField]
    private Transform _head = null;

    private float _startX;
    private float _furthestX;
    private bool _stepped = false;
    private bool _dead = false;

    void Awake()
    {
        script = this;
        _startX = _furthestX = body.transform.position.x;
    }

    void Update()
    {
        _furthestX = Mathf.Max(_furthestX, body.transform.position.x);
        // The first frame that the body is right of where it started is the first step.
        if (!_stepped && _furthestX > _startX)
        {
            _stepped = true;
            onFirstStep?.Invoke();
        }
    }

    /// <summary>
    /// Called by the game's hazards; the character dies once.
    /// </summary>
    public void Die()
    {
        if (!_dead)
        {
            _dead = true;
            onDie?.Invoke();
        }
    }

    public Vector3 GetHeadPosition()
    {
        return _head.position;
    }

    public float GetCurrDistance()
    {
        return _furthestX - _startX;
    }

    public float GetCharacterFurthestX()
    {
        return _furthestX;
    }
}
