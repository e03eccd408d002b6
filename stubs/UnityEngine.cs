// A plain stand-in for the Unity engine: only what src/, the start and the tests call. Nothing is drawn.
#pragma warning disable CS0660, CS0661
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, the copy is always active even when the original is not, its
            // components are shallow copies, children are not copied, and Awake waits for the next
            // frame.
            GameObject copy = new();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in original.components.Skip(1))
            {
                Component part = (Component)c.MemberwiseClone();
                part.gameObject = copy;
                copy.components.Add(part);
            }
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0) => obj.destroyAt = Time.time + t;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();
        internal bool active = true;
        internal float? destroyAt;
        public readonly Transform transform;

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool enabling = value && !active;
            active = value;
            if (enabling)
                SendMessage("OnEnable");
        }

        /// <summary>
        /// A method that no component has is silently skipped here, whereas Unity logs an error by
        /// default.
        /// </summary>
        public void SendMessage(string methodName, params object[] value) => components.ToList().ForEach(c => Engine.Call(c, methodName, value));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.routines.Add((this, routine));
        }
    }

    public class WaitForSeconds
    {
        internal float until;
        public WaitForSeconds(float seconds) => until = Time.time + seconds;
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation;
        Transform parent;
        List<Transform> children = new();

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            (parent = p)?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new();
        float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new();
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public static float Atan(float f) => MathF.Atan(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public static class Random
    {
        static System.Random random = new();
        public static void InitState(int seed) => random = new(seed);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time { public static float time, deltaTime; }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new();
        /// <summary>
        /// Values live only in memory and Engine.Clear empties them, while Unity keeps them between
        /// runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class Sprite : Object { }
    public class SpriteRenderer : Component { public Color color; public Sprite sprite; }
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Collider2D : Component { public bool isTrigger; public float radius = 0.5f; } // a circle

    public static class Engine
    {
        public static List<GameObject> scene = new();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Clear()
        {
            scene.Clear();
            routines.Clear();
            touching.Clear();
            PlayerPrefs.ints.Clear();
            Time.time = 0;
        }

        public static void Frame(float deltaTime)
        {
            Time.time += Time.deltaTime = deltaTime;
            List<MonoBehaviour> fresh = Live<MonoBehaviour>().Where(b => !b.started).ToList();
            fresh.ForEach(b => b.started = true);
            // Awake and Start run at the next frame, while Unity runs Awake as soon as an active
            // object gets the component.
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => Call(b, "Start"));
            Live<MonoBehaviour>().ForEach(b => Call(b, "Update"));
            Live<Rigidbody2D>().ForEach(r => r.transform.position += (Vector3)r.velocity * deltaTime);
            List<Collider2D> all = Live<Collider2D>();
            // All colliders are circles that never push each other, and every newly overlapping
            // pair gets OnTriggerEnter2D whether or not either is a trigger. In Unity, solid
            // bodies collide, and trigger messages need a trigger.
            var overlaps = all.SelectMany(a => all.Where(b => a != b && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius).Select(b => (a, b))).ToHashSet();
            foreach (var (a, b) in overlaps.Except(touching))
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
            touching = overlaps;
            Live<MonoBehaviour>().ForEach(b => Call(b, "LateUpdate"));
            foreach (var r in routines.ToList())
                if (r.owner == null || !(r.routine.Current is WaitForSeconds w && Time.time < w.until) && !r.routine.MoveNext())
                    routines.Remove(r);
            foreach (GameObject g in scene.Where(g => g.destroyAt <= Time.time).ToList())
            {
                g.components.ForEach(c => c.destroyed = true);
                g.destroyed = true;
                g.transform.SetParent(null);
                scene.Remove(g);
            }
        }

        static List<T> Live<T>() => scene.Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToList();

        internal static void Call(object target, string name, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
                if (t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is MethodInfo m)
                {
                    m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { public Sprite sprite; }
    public class Text : Component { public string text; }
    public class Slider : Component { public float value; }
}
