/*
 * Keeps a bat's movement components switched off until a physics check finds a collider on the
 * chosen layers within checkRadius, then turns them on and disables this component. Awake turns
 * the movers off, and while _disturbed is false Update polls on a short timer.
 */
using UnityEngine;

public class BatDaddyDisturbed : MonoBehaviour {

    [SerializeField]
    private bool _disturbed = false;
    [SerializeField]
    private BatDaddyBehaviour _batDaddyBehaviour = null;
    [SerializeField]
    private MoveDirection _moveDirection = null;
    [SerializeField]
    private CircleMovement _circleMovement = null;
    private float _tick = 0;
    [SerializeField]
    private LayerMask _layerMask;
    public float checkRadius = 1f;

    void Awake()
    {
        if (_moveDirection != null)
        {
            _moveDirection.enabled = false;
        }
        if (_circleMovement != null)
        {
            _circleMovement.enabled = false;
        }
    }   

    void Update() {
        if (!_disturbed)
        {
            _tick += Time.deltaTime;
            // The overlap test runs at most about every 0.1 seconds instead of every frame, and
            // _tick resets after each test whether or not it found anything.
            if (_tick > 0.1f)
            {
                if (Physics2D.OverlapCircle(transform.position, checkRadius, _layerMask))
                {
                    if (_batDaddyBehaviour != null)
                    {
                        _batDaddyBehaviour.enabled = true;
                    }
                    if (_moveDirection != null)
                    {
                        _moveDirection.enabled = true;
                        // The launch direction is (±0.75, 1), with the horizontal sign picked by a
                        // coin flip, so the bat rises up-left or up-right.
                        _moveDirection.SetDirection(new Vector3(0.75f * (Random.value > 0.5f ? 1 : -1), 1f));
                    }
                    if (_circleMovement != null)
                    {
                        _circleMovement.enabled = true;
                    }
                    gameObject.GetComponent<BatDaddyDisturbed>().enabled = false;
                }
                _tick = 0;
            }
           
        }	
	}

}
