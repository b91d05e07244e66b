// Stand-in for the Unity engine: the members that src/ calls and the least frame loop that runs
// the scripts (0.02 s frames, box colliders, scene loading).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static readonly Action[] scenes = new Action[3];
    public static readonly List<GameObject> objects = new();
    public static int scene = -1, next = -1, frame;
    public static bool quit;
    static readonly List<(MonoBehaviour b, IEnumerator e, int wake)> routines = new();
    internal static readonly List<(GameObject o, int due)> doomed = new();
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

    public static void Reset()
    {
        objects.Clear(); routines.Clear(); PlayerPrefs.values.Clear();
        scene = next = -1; frame = 0; quit = false;
    }

    public static void Run(float seconds)
    {
        for (int n = Frames(seconds); n > 0; n--) Frame();
    }

    public static void Frame()
    {
        // Unity may run FixedUpdate zero or several times a frame on its own timestep; here it
        // runs exactly once before each Update.
        Call("FixedUpdate");
        Physics();
        Call("Update");
        foreach (var r in routines.ToArray())
            if (r.wake <= frame && r.b.gameObject.activeInHierarchy) { routines.Remove(r); Resume(r.b, r.e); }
        Call("LateUpdate");
        foreach (var d in doomed.ToArray())
            if (d.due <= frame) { doomed.Remove(d); Remove(d.o); }
        if (next >= 0)
        {
            foreach (var o in objects.ToArray()) if (o.transform.parent == null && !o.kept) Remove(o);
            scenes[scene = next]();
            next = -1;
        }
        // Start runs before a behaviour's first update, so a scene starts before it is shown.
        foreach (var b in All<MonoBehaviour>())
            if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
        frame++;
    }

    public static T[] All<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

    internal static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

    internal static object Send(Component c, string message, params object[] args) =>
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

    internal static void Resume(MonoBehaviour b, IEnumerator e)
    {
        if (e.MoveNext()) routines.Add((b, e, frame + (e.Current is WaitForSeconds w ? Frames(w.seconds) : 1)));
    }

    internal static GameObject[] Children(GameObject o) => objects.Where(c => c.transform.parent == o.transform).ToArray();

    static void Remove(GameObject o)
    {
        o.gone = true;
        objects.Remove(o);
        foreach (var c in Children(o)) Remove(c);
    }

    static void Call(string message)
    {
        foreach (var b in All<MonoBehaviour>()) if (b.started && b.gameObject.activeInHierarchy) Send(b, message);
    }

    static void Physics()
    {
        // Bodies only move by their velocity here, with no gravity and no push-back on contact,
        // unlike a dynamic Rigidbody2D in Unity.
        foreach (var rb in All<Rigidbody2D>()) rb.transform.position += rb.velocity * Time.deltaTime;
        var boxes = All<BoxCollider2D>();
        var was = touching;
        touching = new();
        for (int i = 0; i < boxes.Length; i++)
            for (int j = i + 1; j < boxes.Length; j++)
            {
                BoxCollider2D a = boxes[i], b = boxes[j];
                if (a.Body() == b.Body() || !a.Overlaps(b)) continue;
                touching.Add((a, b));
                if (was.Contains((a, b))) continue;
                Tell(a, b, a.isTrigger || b.isTrigger);
                Tell(b, a, a.isTrigger || b.isTrigger);
            }
    }

    // A collider's messages go to the scripts on its own object and on its rigidbody's object.
    static void Tell(Collider2D c, Collider2D other, bool trigger)
    {
        object arg = trigger ? other : new Collision2D { gameObject = other.Body()?.gameObject ?? other.gameObject };
        foreach (var o in new[] { c.gameObject, c.Body()?.gameObject }.Distinct())
            if (o != null && o.activeInHierarchy)
                foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
                    Send(b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", arg);
    }
}

public class Object
{
    public string name;

    /// <summary>
    /// Destroy takes only a GameObject here, while Unity's accepts any Object, components included.
    /// </summary>
    public static void Destroy(GameObject obj, float t = 0) => Engine.doomed.Add((obj, Engine.frame + Engine.Frames(t)));

    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

    /// <summary>
    /// The rotation argument is ignored here, while Unity gives the copy that rotation.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Copy(original, null, position);

    static GameObject Copy(GameObject o, Transform parent, Vector3 localPosition)
    {
        var c = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
        c.transform.parent = parent;
        c.transform.localPosition = localPosition;
        foreach (var k in o.components.Skip(1))
        {
            var copy = (Component)k.MemberwiseClone();
            copy.gameObject = c;
            c.components.Add(copy);
        }
        foreach (var child in Engine.Children(o)) Copy(child, c.transform, child.transform.localPosition);
        return c;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true, prefab;
    public readonly Transform transform;
    internal readonly List<Component> components = new();
    internal bool kept, gone;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && !gone && !prefab && (transform.parent?.gameObject.activeInHierarchy ?? true);

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(string methodName) => Engine.Resume(this, (IEnumerator)Engine.Send(this, methodName));
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion rotation;

    public Vector3 position
    {
        // Parent rotation and scale are ignored here; Unity applies both when turning a local
        // position into a world one.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 down => new Vector2(0, -1);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    // Approximate, as the engine's: points closer than 0.00001 are equal.
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).Length() < 1e-5f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    float Length() => (float)Math.Sqrt(x * x + y * y + z * z);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        var d = target - current;
        var length = d.Length();
        return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
    }
}

public struct Quaternion { }

public class Rigidbody2D : Component { public Vector2 velocity; }

public class Collider2D : Component
{
    public Vector2 offset;
    public bool isTrigger;

    internal Rigidbody2D Body() => GetComponent<Rigidbody2D>() ?? transform.parent?.GetComponent<Rigidbody2D>();
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1, 1);

    internal bool Overlaps(BoxCollider2D o)
    {
        Vector3 a = transform.position + offset, b = o.transform.position + o.offset;
        return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
    }
}

public class Collision2D { public GameObject gameObject; }

public class AudioSource : Component { public void Play() => Console.WriteLine("sound: " + gameObject.name); }

public class Renderer : Component { public bool enabled = true; }

/// <summary>
/// Unity's deltaTime is the measured length of the last frame; here every frame is 0.02 s.
/// </summary>
public static class Time { public static float deltaTime => 0.02f; }

public static class Random
{
    static System.Random random = new();
    public static void InitState(int seed) => random = new System.Random(seed);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class PlayerPrefs
{
    /// <summary>
    /// Values live in memory only and Engine.Reset clears them, while Unity's PlayerPrefs persist
    /// between runs.
    /// </summary>
    internal static readonly Dictionary<string, int> values = new();
    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => values[key] = value;
}

public static class Application { public static void Quit() => Engine.quit = true; }

public class WaitForSeconds
{
    public readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class SerializeField : Attribute { }
