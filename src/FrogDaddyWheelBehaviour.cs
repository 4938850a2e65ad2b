/*
 * Runs a frog pet's wheel animation. SetWheelBehaviour(true) picks a random tilt limit, sets up
 * the animation, removes the Shadow child and disables the normal hop behaviour. Update then
 * checks every _checktick seconds whether the body's rotation has passed that limit, and if so
 * starts a wheel jump.
 */
using UnityEngine;

public class FrogDaddyWheelBehaviour : Pet{

    [SerializeField]
    private Rigidbody2D _rigidBody2D = null;
    [SerializeField]
    private FrogDaddyAnimation _frogAnimation = null;
    private Transform _parent;

    [SerializeField]
    private bool wheelBehaviour = false;
    private float _maxAngle;
    private bool skipJump = false;

    public float jumpSpeed = 2;
    public float jumpHeight = 1;
    public float wheelRadius = 1;
    private bool _moving = false;
    private float _tick;
    public float _checktick = 0.15f;

    void Update()
    {
        _tick += Time.deltaTime;
        if (_tick > _checktick)
        {
            if (_moving)
            {
                if (_rigidBody2D.rotation > _maxAngle)
                {
                    // Each check past the limit jumps with 95% odds. A 5% miss sets skipJump,
                    // which blocks jumps until the rotation drops back to _maxAngle or below.
                    if (!skipJump)
                    {
                        if (Random.value < 0.95f)
                            _frogAnimation.StartCoroutine(_frogAnimation.WheelJump(jumpHeight, jumpSpeed, _maxAngle));
                        else
                            skipJump = true;
                    }
                }
                else
                {
                    skipJump = false;
                }
            }
            _tick = 0;
        }
    }

    public override void SetWheelBehaviour(bool set)
    {
        wheelBehaviour = set;

        if (wheelBehaviour)
        {
            _tick = Random.value * _checktick;
            _maxAngle = Random.Range(40f, 50f);
            _frogAnimation.WheelAnimTransformSetup(wheelRadius, _maxAngle);
            Destroy(transform.Find("Shadow").gameObject);
            GetComponent<FrogDaddyBehaviour>().enabled = false;
            _moving = true;
        }
    }

}
