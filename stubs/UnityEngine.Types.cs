// Stand-in for the Unity engine, not Unity itself: its value types, static helpers and the components
// that the game's scripts call, with only those members. Nothing is drawn and no sound is played.
using System.Linq;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    /// <summary>
    /// Prints only x and y, up to two decimals, unlike Unity, which also prints z.
    /// </summary>
    public override string ToString() { return $"({x:0.##}, {y:0.##})"; }
}

// A turn about z, in degrees.
public struct Quaternion
{
    internal float angle;
    internal Quaternion(float angle) { this.angle = angle; }
    public static Quaternion identity => new Quaternion(0);
    public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);
    /// <summary>
    /// Keeps only the z angle and drops x and y, unlike Unity, which turns about all three axes.
    /// </summary>
    public static Quaternion Euler(Vector3 euler) => new Quaternion(euler.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        float r = q.angle * (float)System.Math.PI / 180, c = Mathf.Cos(r), s = Mathf.Sin(r);
        return new Vector3(c * v.x - s * v.y, s * v.x + c * v.y, v.z);
    }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf
{
    public static float Floor(float f) => (float)System.Math.Floor(f);
    public static float Min(float a, float b) => System.Math.Min(a, b);
    public static float Max(float a, float b) => System.Math.Max(a, b);
    public static float Abs(float f) => System.Math.Abs(f);
    public static float Sign(float f) => f >= 0 ? 1 : -1;
    public static float Sin(float f) => (float)System.Math.Sin(f);
    public static float Cos(float f) => (float)System.Math.Cos(f);
}

public static class Random
{
    private static System.Random _random = new System.Random();
    public static void InitState(int seed) => _random = new System.Random(seed);
    public static float value => (float)_random.NextDouble();
    public static float Range(float min, float max) => min + (max - min) * value;
}

public static class Time
{
    public static float deltaTime;
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    public static int NameToLayer(string name) => name == "Default" ? 0 : name == "UI" ? 5 : -1;
}

// A circle of radius round its object's position.
public class Collider2D : Behaviour
{
    public float radius = 0.5f;
}

public static class Physics2D
{
    public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
    {
        return Player.Live<Collider2D>().FirstOrDefault(c =>
        {
            Vector3 d = c.transform.position - point;
            return c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 &&
                d.x * d.x + d.y * d.y <= (radius + c.radius) * (radius + c.radius);
        });
    }
}

public class Rigidbody2D : Component
{
    /// <summary>
    /// Moves the transform at once; in Unity a set position reaches the transform only after the
    /// next physics step.
    /// </summary>
    public Vector2 position { get => transform.position; set => transform.position = value; }

    public float rotation
    {
        get { float z = transform.eulerAngles.z; return z > 180 ? z - 360 : z; }
        set => transform.rotation = Quaternion.Euler(new Vector3(0, 0, value));
    }
}

public class SpriteRenderer : Component
{
    public int sortingOrder;
    private Material _material;
    public Material material => _material ?? (_material = new Material());
}

public class Material : Object
{
    public Shader shader;
    public Color color;
}

public class Shader : Object { }

public class Camera : Behaviour
{
    public float orthographicSize = 5, aspect = 16 / 9f;
    /// <summary>
    /// Gives the first live camera, whatever its tag, unlike Unity, which looks for one tagged
    /// MainCamera.
    /// </summary>
    public static Camera main => Object.FindObjectOfType<Camera>();
}

public class TextMesh : Component
{
    public string text;
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool loop;
    public float pitch = 1, volume = 1;
    public void Play() { }
}
