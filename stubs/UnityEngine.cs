// Stand-in for the Unity engine, not the engine: the members the scripts call and a tiny player loop (Engine).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

#pragma warning disable CS0660, CS0661
public class Object
{
    public string name;
    internal bool destroyed;

    public static void Destroy(Object obj) => Engine.pendingDestroy.Add(obj);
    public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target);

    // As in Unity, a destroyed object compares equal to null.
    static bool Dead(Object obj) => ReferenceEquals(obj, null) || obj.destroyed;
    public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform { get; }
    internal readonly List<Component> components = new();
    bool active = true;

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        Engine.objects.Add(this);
    }

    public GameObject gameObject => this;
    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public bool CompareTag(string tag) => this.tag == tag;

    /// <summary>
    /// Turning an object off calls no OnDisable on its behaviours here, unlike Unity, which calls
    /// OnDisable on each enabled one.
    /// </summary>
    public void SetActive(bool value)
    {
        if (active == value) return;
        active = value;
        if (activeInHierarchy) Engine.Enable(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        if (activeInHierarchy && component is MonoBehaviour behaviour) Engine.Enable(behaviour);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// A message that no behaviour defines is skipped silently here; Unity's SendMessage by default
    /// requires a receiver and logs an error.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            Engine.Call(behaviour, methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);

    public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;

    internal List<Transform> children => Engine.objects.Select(o => o.transform).Where(t => t.parent == this).ToList();
    public Transform Find(string childName) => children.FirstOrDefault(child => child.gameObject.name == childName);
}

public class Behaviour : Component
{
    /// <summary>
    /// A plain field in this stub: setting it calls neither OnEnable nor OnDisable, unlike Unity's
    /// enabled property.
    /// </summary>
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        Coroutine coroutine = new Coroutine { owner = this, routine = routine };
        Engine.coroutines.Add(coroutine);
        coroutine.Step();
        return coroutine;
    }

    public static void print(object message) => System.Console.WriteLine(message);
}

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal int frame;

    internal void Step()
    {
        frame = Engine.frame;
        if (!routine.MoveNext()) Engine.coroutines.Remove(this);
    }

    internal bool Ready => Engine.frame > frame && !(routine.Current is WaitForSeconds wait && Time.time < wait.until);
}

public class WaitForSeconds
{
    internal readonly float until;
    public WaitForSeconds(float seconds) => until = Time.time + seconds;
}

/// <summary>
/// Yielding this resumes on the next frame here, as null does, while Unity resumes it at the end of
/// the same frame.
/// </summary>
public class WaitForEndOfFrame { }

// The host's part: Unity's player loop, which the example and the tests drive.
public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static List<Coroutine> coroutines = new();
    internal static List<Object> pendingDestroy = new();
    internal static HashSet<Object> kept = new();
    internal static int frame;

    public static void Reset()
    {
        kept.Clear();
        SceneManagement.SceneManager.LoadScene(null);
        coroutines.Clear();
        pendingDestroy.Clear();
        Time.time = 0;
        Input.pressed.Clear();
        Input.axes.Clear();
    }

    public static void Frame(float deltaTime)
    {
        frame++;
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Input.down = Input.pressed;
        Input.pressed = new();

        foreach (MonoBehaviour behaviour in Running().Where(b => !b.started && IsRunning(b)))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
        foreach (MonoBehaviour behaviour in Running())
            if (behaviour.started && IsRunning(behaviour)) Call(behaviour, "Update");

        coroutines.RemoveAll(c => c.owner.destroyed || !c.owner.gameObject.activeInHierarchy);
        foreach (Coroutine coroutine in coroutines.Where(c => c.Ready).ToList())
            coroutine.Step();

        pendingDestroy.ForEach(DestroyNow);
        pendingDestroy.Clear();
    }

    static List<MonoBehaviour> Running() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(IsRunning).ToList();

    static bool IsRunning(MonoBehaviour behaviour) =>
        !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

    internal static void Enable(GameObject obj)
    {
        foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            Enable(behaviour);
        foreach (Transform child in obj.transform.children)
            if (child.gameObject.activeSelf) Enable(child.gameObject);
    }

    /// <summary>
    /// Calls OnEnable even when the behaviour's enabled is false, which Unity skips; Awake runs in
    /// both.
    /// </summary>
    internal static void Enable(MonoBehaviour behaviour)
    {
        if (!behaviour.awoken)
        {
            behaviour.awoken = true;
            Call(behaviour, "Awake");
        }
        Call(behaviour, "OnEnable");
    }

    internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
    {
        MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
    }

    /// <summary>
    /// No OnDestroy or OnDisable is called here, unlike Unity.
    /// </summary>
    internal static void DestroyNow(Object obj)
    {
        obj.destroyed = true;
        if (obj is GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children) DestroyNow(child.gameObject);
            foreach (Component component in gameObject.components) component.destroyed = true;
            objects.Remove(gameObject);
        }
        else if (obj is Component component)
            component.gameObject.components.Remove(component);
    }
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public record struct Vector3Int(int x, int y, int z);

public struct Quaternion
{
    public static Quaternion identity => new Quaternion();
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color white => new Color(1, 1, 1, 1);
    public static Color black => new Color(0, 0, 0, 1);
    public static Color clear => new Color(0, 0, 0, 0);

    public static Color Lerp(Color a, Color b, float t)
    {
        t = Mathf.Clamp01(t);
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}

public struct LayerMask { }

public static class Mathf
{
    internal static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
    public static int RoundToInt(float f) => (int)System.Math.Round(f);
}

public static class Random
{
    static System.Random m_random = new System.Random();

    /// <summary>
    /// Seeds System.Random, so a seed gives other numbers than the same seed does in Unity.
    /// </summary>
    public static void InitState(int seed) => m_random = new System.Random(seed);
    public static int Range(int min, int max) => m_random.Next(min, max);
    public static float Range(float min, float max) => min + (max - min) * (m_random.Next(0x1000001) / (float)0x1000000);
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
}

public static class Input
{
    internal static HashSet<string> pressed = new(), down = new();
    internal static Dictionary<string, float> axes = new();

    public static void Press(string buttonName) => pressed.Add(buttonName);
    public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    /// <summary>
    /// An axis never set gives 0 here, unlike Unity, which throws for an axis not set up in its
    /// input settings.
    /// </summary>
    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
}

public class Sprite : Object { }
public class Collider : Component { }
public class Renderer : Component { public bool enabled = true; }

public class SpriteRenderer : Renderer
{
    public Sprite sprite;
    public Color color = Color.white;
}

public enum DepthTextureMode { None, Depth }

public class Camera : Behaviour { public DepthTextureMode depthTextureMode; }

public class Animator : Behaviour
{
    /// <summary>The triggers set and states played, in order.</summary>
    public readonly List<string> played = new();
    public void SetTrigger(string name) => played.Add(name);
    public void Play(string stateName) => played.Add(stateName);
}

public class ExecuteInEditMode : System.Attribute { }
public class TextAreaAttribute : System.Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
public class RangeAttribute : System.Attribute { public RangeAttribute(float min, float max) { } }
public class RequireComponent : System.Attribute { public RequireComponent(System.Type type) { } }
