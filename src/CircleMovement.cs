using UnityEngine;

/// <summary>
/// Moves its object along a circle of radius, speed radians a second, on top of any other movement.
/// </summary>
public class CircleMovement : MonoBehaviour
{
    public float radius = 0.5f;
    public float speed = 3;
    private float _angle;

    void Update()
    {
        float last = _angle;
        _angle += speed * Time.deltaTime;
        transform.position += new Vector3(Mathf.Cos(_angle) - Mathf.Cos(last), Mathf.Sin(_angle) - Mathf.Sin(last)) * radius;
    }
}
