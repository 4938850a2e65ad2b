using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on a child of the frog and animates it: run hops move the frog's Rigidbody2D, wheel hops turn
/// the frog back round the wheel and lift this child off the rim.
/// </summary>
public class FrogDaddyAnimation : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D _rigidbody2D = null;

    /// <summary>
    /// Moves the frog length to the right over 1/speed seconds, along an arc height high.
    /// </summary>
    public IEnumerator Jump(float length, float height, float speed)
    {
        Vector3 start = _rigidbody2D.position;
        for (float t = 0; t < 1; )
        {
            t = Mathf.Min(1, t + Time.deltaTime * speed);
            _rigidbody2D.position = start + new Vector3(length * t, height * 4 * t * (1 - t));
            yield return null;
        }
    }

    /// <summary>
    /// The sign of localScale.x says which way the sprite looks.
    /// </summary>
    public void FaceCharacter()
    {
        Vector3 scale = transform.localScale;
        scale.x = Mathf.Abs(scale.x) * Mathf.Sign(Character.script.GetHeadPosition().x - transform.position.x);
        transform.localScale = scale;
    }

    /// <summary>
    /// Stands the frog on the rim, wheelRadius above the wheel's centre, where the frog's root sits.
    /// </summary>
    public void WheelAnimTransformSetup(float wheelRadius, float maxAngle)
    {
        transform.localPosition = new Vector3(0, wheelRadius);
    }

    /// <summary>
    /// Turns the frog back by maxAngle round the wheel at once, then hops it height off the rim and
    /// back over 1/speed seconds.
    /// </summary>
    public IEnumerator WheelJump(float height, float speed, float maxAngle)
    {
        _rigidbody2D.rotation -= maxAngle;
        float rim = transform.localPosition.y;
        for (float t = 0; t < 1; )
        {
            t = Mathf.Min(1, t + Time.deltaTime * speed);
            transform.localPosition = new Vector3(0, rim + height * 4 * t * (1 - t));
            yield return null;
        }
    }
}
