// Stand-in for the Unity engine, which can't run here: only the members that src/, the example
// and the tests call. Host plays the engine's side: frames, Invoke timing and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}

public enum RigidbodyConstraints { None, FreezeRotation }

public class Object
{
    public string name;
    /// <summary>
    /// Removes the object from the scene list at once and ignores components. Unity instead
    /// destroys either kind after the current frame's updates.
    /// </summary>
    public static void Destroy(Object obj) => Host.Scene.Remove(obj as GameObject);
}

public class GameObject : Object
{
    readonly List<Component> components = new();
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Host.Scene.Add(this);
    }

    /// <summary>
    /// Only sets the flag. Unity also sends OnEnable or OnDisable and runs a pending Awake on first
    /// activation.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    /// <summary>
    /// Also finds inactive objects, unlike Unity, which returns only active ones.
    /// </summary>
    public static GameObject Find(string name) => Host.Scene.Find(g => g.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        if (activeSelf) Host.Call(component, "Awake");
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        if (activeSelf)
            foreach (var component in components.ToArray()) Host.Call(component, methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    public T[] GetComponentsInChildren<T>() =>
        GetComponents<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
}

public class Transform : Component
{
    internal readonly List<Transform> children = new();
    public Vector3 position;
    /// <summary>
    /// Adds the child without leaving a former parent or recording the new one. Unity moves the
    /// child instead.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);
}

public class Behaviour : Component { public bool enabled = true; }
public class Collider : Component { public bool enabled = true; }
public class BoxCollider : Collider { }

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time) => Host.Invokes.Add((Time.time + time, this, methodName));
}

public class Rigidbody : Component
{
    public Vector3 velocity, angularVelocity;
    public RigidbodyConstraints constraints;
    public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;

    // Turns the body about its own X axis for one fixed step.
    public void AddRelativeTorque(float x, float y, float z)
    {
        if (constraints == RigidbodyConstraints.FreezeRotation) return;
        // Changes the spin at once and drops y and z. Unity applies the torque during its next
        // physics step.
        var spin = angularVelocity.x + (x / mass - angularDrag * angularVelocity.x) * Time.fixedDeltaTime;
        angularVelocity.x = Math.Min(spin, maxAngularVelocity);
    }
}

public class Texture : Object { }
public class Material : Object { public Color color; public Texture mainTexture; }
public class MeshRenderer : Component { public Material material = new Material(); }
public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float volume = 1f, pitch = 1f, spatialBlend;
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Physics
{
    static readonly HashSet<(int, int)> ignored = new();
    static (int, int) Pair(int a, int b) => (Math.Min(a, b), Math.Max(a, b));
    public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored.Contains(Pair(layer1, layer2));

    public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
    {
        if (ignore) ignored.Add(Pair(layer1, layer2)); else ignored.Remove(Pair(layer1, layer2));
    }
}

public static class Time
{
    public static float time { get; internal set; }
    public static float fixedDeltaTime => 0.02f;
}

public static class Host
{
    internal static readonly List<GameObject> Scene = new();
    internal static readonly List<(float at, MonoBehaviour target, string method)> Invokes = new();
    static readonly HashSet<MonoBehaviour> started = new();

    public static void Frame()
    {
        var scripts = Scene.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToArray();
        foreach (var script in scripts.Where(started.Add)) Call(script, "Start");
        foreach (var method in new[] { "FixedUpdate", "Update" })
            foreach (var script in scripts) Call(script, method);
        Time.time += Time.fixedDeltaTime;
        foreach (var due in Invokes.Where(i => i.at <= Time.time).ToArray())
        {
            Invokes.Remove(due);
            if (Scene.Contains(due.target.gameObject)) Call(due.target, due.method);
        }
    }

    // Physics' message, sent while both colliders are enabled and the trigger is in the scene.
    public static void Trigger(string message, Collider trigger, Collider other)
    {
        if (trigger.enabled && other.enabled && Scene.Contains(trigger.gameObject)) trigger.gameObject.SendMessage(message, other);
    }

    internal static void Call(object target, string methodName, object value = null)
    {
        var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}
