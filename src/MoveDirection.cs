/*
 * Moves its object each frame by direction times speed per second; it stays still until
 * SetDirection is called.
 */
using UnityEngine;

public class MoveDirection : MonoBehaviour
{
    public float speed = 1;
    private Vector3 _direction;

    public void SetDirection(Vector3 direction)
    {
        _direction = direction;
    }

    void Update()
    {
        transform.position += _direction * (speed * Time.deltaTime);
    }
}
