// Stand-in for the Unity engine: the part that the scripts call, with a plain frame loop and box physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public class SerializeField : Attribute;

public class Object
{
    public string name;
    GameObject owner => this as GameObject ?? ((Component)this).gameObject;
    static Object Live(Object o) => o is not null && PlayerLoop.objects.Contains(o.owner) ? o : null;
    public static bool operator ==(Object a, Object b) => Equals(Live(a), Live(b));
    public static bool operator !=(Object a, Object b) => !(a == b);
    /// <summary>
    /// Unlike Unity, this stub removes the object at once rather than at the end of the frame.
    /// Passing a component removes its whole GameObject, where Unity would destroy only that
    /// component.
    /// </summary>
    public static void Destroy(Object obj) => PlayerLoop.objects.Remove(obj.owner);

    /// <summary>
    /// Unlike Unity, the rotation is ignored, children are not copied, the name gets no "(Clone)",
    /// and an inactive original yields an active copy.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position = default, Quaternion rotation = default)
    {
        var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
        copy.components = original.components.Select(c =>
        {
            var clone = (Component)c.MemberwiseClone();
            clone.gameObject = copy;
            return clone;
        }).ToList();
        copy.transform.position = position;
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public int layer;
    internal bool started;
    internal List<Component> components = new();
    public bool activeInHierarchy { get; private set; } = true;
    public Transform transform => GetComponent<Transform>();

    public GameObject(string name)
    {
        this.name = name;
        PlayerLoop.objects.Add(this);
        AddComponent<Transform>();
    }

    /// <summary>
    /// Unlike Unity, the flag is not passed on to child objects and is not affected by a parent's
    /// state.
    /// </summary>
    public void SetActive(bool value) => activeInHierarchy = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => PlayerLoop.objects.Find(o => o.name == name && o.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    /// <summary>
    /// A missing receiver is silently skipped here, whereas Unity's default SendMessage logs an
    /// error.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var c in components)
        {
            var m = c.GetType().GetMethod(methodName, Instance | Public | NonPublic);
            m?.Invoke(c, m.GetParameters().Length > 0 ? [value] : null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, localScale = new(1, 1, 1);

    public Vector3 position
    {
        get => (parent?.position ?? default) + localPosition;
        set => localPosition = value - (parent?.position ?? default);
    }
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine);
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public RigidbodyType2D bodyType;
}

public enum RigidbodyType2D
{
    Dynamic,
    Kinematic,
    Static
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new(1, 1);
    public Bounds bounds => new() { center = transform.position, size = size };
}

public struct Bounds
{
    public Vector3 center, size;
}

public class Collision2D
{
    public GameObject gameObject;
}

public struct LayerMask
{
    public int value;
}

public static class Physics2D
{
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

    static bool Overlap(Bounds a, Bounds b) => Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y;
    static Rigidbody2D Body(BoxCollider2D c) => c.GetComponent<Rigidbody2D>() is { bodyType: not RigidbodyType2D.Static } rb ? rb : null;
    static List<BoxCollider2D> colliders => PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();

    public static bool BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, LayerMask layerMask)
        => colliders.Any(c => (layerMask.value >> c.gameObject.layer & 1) == 1 && Overlap(c.bounds, new Bounds { center = origin + direction * distance, size = size }));

    internal static void Simulate()
    {
        var all = colliders;
        foreach (var c in all.Where(c => Body(c) is not null))
        {
            var rb = Body(c);
            var dynamic = rb.bodyType == RigidbodyType2D.Dynamic;
            rb.velocity.y -= dynamic ? 9.81f * Time.deltaTime : 0;
            var t = c.transform;
            var y = t.localPosition.y;
            t.localPosition += (Vector3)(rb.velocity * Time.deltaTime);
            if (dynamic && !c.isTrigger && all.Any(o => o != c && !o.isTrigger && Overlap(c.bounds, o.bounds)))
            {
                t.localPosition.y = y;
                rb.velocity.y = 0;
            }
        }
        var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < all.Count; i++)
        {
            for (int j = i + 1; j < all.Count; j++)
            {
                BoxCollider2D a = all[i], b = all[j];
                if ((Body(a) ?? Body(b)) is not null && Overlap(a.bounds, b.bounds) && now.Add((a, b)) && !touching.Contains((a, b)))
                {
                    var trigger = a.isTrigger || b.isTrigger;
                    foreach (var (self, other) in new[] { (a, b), (b, a) })
                    {
                        self.gameObject.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : new Collision2D { gameObject = other.gameObject });
                    }
                }
            }
        }
        touching = now;
    }
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 down => new(0, -1);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static float Distance(Vector2 a, Vector2 b) => float.Hypot(a.x - b.x, a.y - b.y);

    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
    {
        var d = Distance(current, target);
        return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
    }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public static Quaternion identity => default;
}

public static class Time
{
    /// <summary>
    /// Every frame is a fixed 0.02 s step, unlike Unity, where deltaTime varies from frame to
    /// frame.
    /// </summary>
    public const float deltaTime = .02f, fixedDeltaTime = .02f;
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> buttonsDown = new();
    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
}

public static class Random
{
    public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
}

public class Animator : Component
{
    /// <summary>
    /// Both methods do nothing here, so no animation state is kept. AudioSource.Play below likewise
    /// plays no sound.
    /// </summary>
    public void SetBool(string name, bool value)
    {
    }

    public void SetTrigger(string name)
    {
    }
}

public class AudioSource : Component
{
    public void Play()
    {
    }
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public static class PlayerLoop
{
    public static List<GameObject> objects = new();
    static List<(MonoBehaviour owner, IEnumerator routine, float due)> waits = new();
    static float clock;

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            // Only WaitForSeconds yields are handled here. Unity also accepts a null yield,
            // meaning wait one frame.
            waits.Add((owner, routine, clock + ((WaitForSeconds)routine.Current).seconds));
        }
    }

    public static void Frame()
    {
        var fresh = objects.Where(o => o.activeInHierarchy && !o.started).ToList();
        fresh.ForEach(o => o.SendMessage("Awake"));
        fresh.ForEach(o =>
        {
            o.started = true;
            o.SendMessage("Start");
        });
        Physics2D.Simulate();
        objects.Where(o => o.started && o.activeInHierarchy).ToList().ForEach(o => o.SendMessage("Update"));
        clock += Time.deltaTime;
        foreach (var w in waits.Where(w => w.due <= clock).ToList())
        {
            waits.Remove(w);
            if (w.owner != null)
            {
                Resume(w.owner, w.routine);
            }
        }
    }
}
