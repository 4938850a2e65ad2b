/*
 * Drives a frog's hopping. Once the Character raises onFirstStep, Update rolls for a jump every
 * checkTick seconds. It picks a tall hop in place or a forward hop from the horizontal gap between
 * the frog and the character's head. Handlers subscribe in Start and unsubscribe either inside
 * themselves or in OnDestroy.
 */
using UnityEngine;

public class FrogDaddyBehaviour : MonoBehaviour {
    public float jumpSpeed = 2;
    public float jumpHeight = 1;
    public float jumpLength = 1;

    void Awake()
    {
        _character = Character.script;
    }

    void Start()
    {
        // Adding up to 0.5 s to the first check staggers instances that start together.
        checkTimer += Random.value * 0.5f;
        _character.onFirstStep += OnFirstStep;
        _character.onDie += OnDie;
    }

    void OnFirstStep()
    {
        SetMoving(true);
        _character.onFirstStep -= OnFirstStep;
    }

    [SerializeField]
    private Character _character = null;
    [SerializeField]
    private Rigidbody2D _rigidbody2D = null;
    [SerializeField]
    private FrogDaddyAnimation _frogAnimation = null;

    private float checkTimer = 0.25f;
    public float checkTick = 1f;
    public float waitDistance = 2f;

    public void SetMoving(bool set)
    {
        _moving = true;
    }

    [SerializeField]
    private bool _moving = false;

    void OnDie()
    {
        if (Random.value > 0.4f)
        {
            waitDistance = 3f;
        }
        else
        {
            waitDistance = -3f;
        }
        _character.onDie -= OnDie;
    }

    void OnDestroy()
    {
        if (_character != null)
        {
            _character.onFirstStep -= OnFirstStep;
            _character.onDie -= OnDie;
        }
    }

    void Update()
    {
        if (_moving)
        {
            checkTimer += Time.deltaTime;

            if (checkTimer > checkTick)
            {

                if (Random.value > 0.35f)
                {
                    // Example: with waitDistance 2, the frog at x 5 and the head at x 2, the gap
                    // is 3, which is more than 2, so the frog hops straight up 1.25 times higher
                    // instead of moving forward.
                    if (_rigidbody2D.position.x - _character.GetHeadPosition().x > waitDistance)
                    {
                        _frogAnimation.StartCoroutine(_frogAnimation.Jump(0, jumpHeight * 1.25f, jumpSpeed));
                    }
                    else
                    {
                        _frogAnimation.StartCoroutine(_frogAnimation.Jump(jumpLength, jumpHeight, jumpSpeed));
                    }
                    _frogAnimation.FaceCharacter();
                }

                // Subtracting instead of zeroing keeps the leftover time.
                checkTimer -= checkTick;

            }
        }
    }
}
