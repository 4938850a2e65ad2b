// Stand-in for the Unity engine, not Unity itself: only what the game's scripts call, and Player, the
// host's part (the scene's objects, the frame loop, and fields set as the editor sets them).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : System.Attribute { }

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Does nothing here, unlike Unity, which keeps the object alive through scene loads.
    /// </summary>
    public static void DontDestroyOnLoad(Object o) { }

    public static void Destroy(Object o)
    {
        // Takes only a GameObject, which goes at once; Unity also takes a component and removes
        // just that, and it destroys at the end of the frame.
        GameObject gameObject = (GameObject)o;
        gameObject.transform.parent = null;
        foreach (GameObject g in gameObject.Tree().ToList())
        {
            foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().Where(b => b.awoken))
                Player.Call(b, "OnDestroy");
            Player.Kill(g);
        }
    }

    public static T FindObjectOfType<T>() where T : Object => Player.Live<T>().FirstOrDefault();

    // Copies the object's GameObject with its children and components; references inside the copy
    // point into the copy.
    public static T Instantiate<T>(T original) where T : Object
    {
        var copies = new Dictionary<Object, Object>();
        foreach (GameObject g in Player.Root(original).Tree())
        {
            copies[g] = (Object)g.MemberwiseClone();
            Player.scene.Add((GameObject)copies[g]);
            foreach (Component c in g.comps) copies[c] = (Object)c.MemberwiseClone();
        }
        foreach (Object copy in copies.Values)
            foreach (FieldInfo f in copy.GetType().GetFields(Player.All))
            {
                object value = f.GetValue(copy);
                if (value is Object o && copies.ContainsKey(o)) f.SetValue(copy, copies[o]);
                else if (value is IList list && f.FieldType.IsGenericType)
                {
                    IList items = (IList)System.Activator.CreateInstance(f.FieldType);
                    foreach (object e in list) items.Add(e is Object x && copies.ContainsKey(x) ? copies[x] : e);
                    f.SetValue(copy, items);
                }
            }
        return (T)copies[original];
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
    {
        T copy = Instantiate(original);
        Transform t = Player.Root(copy).transform;
        t.parent = parent;
        t.position = position;
        t.rotation = rotation;
        return copy;
    }
}

public class GameObject : Object
{
    internal List<Component> comps = new List<Component>();
    public Transform transform;
    public int layer;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Player.scene.Add(this);
    }

    public GameObject gameObject => this;
    internal bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
    /// <summary>
    /// Only sets the flag; Unity also calls OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Awake is not called here but in the next Player.Frame, unlike Unity, which calls it inside
    /// AddComponent on an active object; fields set right after AddComponent are therefore in place
    /// before Awake.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T();
        c.gameObject = this;
        comps.Add(c);
        return c;
    }

    internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    /// <summary>
    /// Includes inactive children, unlike Unity, which skips them by default.
    /// </summary>
    public T[] GetComponentsInChildren<T>() => gameObject.Tree().SelectMany(g => g.comps).OfType<T>().ToArray();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    // As in Unity, a coroutine runs to its first yield at once; each yield then waits a frame.
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) Player.routines.Add((this, routine));
    }

    public void StartCoroutine(string methodName, object value) => StartCoroutine((IEnumerator)Player.Call(this, methodName, value));

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Player.repeats.Add(new Player.Repeat { owner = this, method = methodName, next = Player.time + time, rate = repeatRate });
}

// Turns are about z only.
public class Transform : Component, IEnumerable
{
    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
    internal float localAngle;
    internal List<Transform> children = new List<Transform>();
    private Transform _parent;

    public Transform parent
    {
        get => _parent;
        set
        {
            // Keeps the local position, so the world position can change; Unity keeps the world
            // position by default.
            if (_parent) _parent.children.Remove(this);
            _parent = value;
            if (value) value.children.Add(this);
        }
    }

    public Vector3 position
    {
        // Ignores the scale of parents, unlike Unity.
        get => _parent ? _parent.position + _parent.rotation * localPosition : localPosition;
        set => localPosition = _parent ? new Quaternion(-_parent.angle) * (value - _parent.position) : value;
    }

    internal float angle => (_parent ? _parent.angle : 0) + localAngle;
    public Quaternion rotation { get => new Quaternion(angle); set => localAngle += value.angle - angle; }
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
    public IEnumerator GetEnumerator() => children.GetEnumerator();
}

public static class Player
{
    internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }

    internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static List<GameObject> scene = new List<GameObject>();
    internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
    internal static List<Repeat> repeats = new List<Repeat>();
    internal static float time;

    // One frame: Awake for new scripts of active objects, Start for enabled ones, Update, then
    // coroutines and InvokeRepeating calls that are due.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        List<MonoBehaviour> live = Live<MonoBehaviour>().ToList();
        foreach (MonoBehaviour b in live.Where(b => !b.awoken).ToList())
        {
            b.awoken = true;
            Call(b, "Awake");
        }
        foreach (MonoBehaviour b in live)
            if (b && b.enabled && !b.started)
            {
                b.started = true;
                Call(b, "Start");
            }
        foreach (MonoBehaviour b in live)
            if (b && b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
        foreach (var r in routines.ToList())
            if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.routine.MoveNext()) routines.Remove(r);
        repeats.RemoveAll(r => !r.owner);
        foreach (Repeat r in repeats.ToList())
            for (; r.owner && r.next <= time; r.next += r.rate) Call(r.owner, r.method);
    }

    // Takes the object and its children out of the scene, as a prefab is.
    public static GameObject Prefab(GameObject gameObject)
    {
        foreach (GameObject g in gameObject.Tree()) scene.Remove(g);
        return gameObject;
    }

    public static void Set(object target, string field, object value) => target.GetType().GetField(field, All).SetValue(target, value);

    public static void Clear()
    {
        scene.ToList().ForEach(Kill);
        routines.Clear();
        repeats.Clear();
    }

    internal static void Kill(GameObject g)
    {
        g.destroyed = true;
        g.comps.ForEach(c => c.destroyed = true);
        scene.Remove(g);
    }

    internal static IEnumerable<T> Live<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>();

    internal static GameObject Root(Object o) => o as GameObject ?? ((Component)o).gameObject;

    internal static object Call(MonoBehaviour b, string method, params object[] args) =>
        b.GetType().GetMethod(method, All)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
}
