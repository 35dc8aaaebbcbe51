// A plain stand-in for the Unity engine, which no registry serves: only the members src/ and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine;

public class Object
{
    protected static readonly List<Object> live = new();
    public string name;

    // The newest one, so a freshly built scene is the one found.
    public static T FindObjectOfType<T>() where T : Object => live.OfType<T>().LastOrDefault();
}

public class GameObject : Object
{
    public string tag;
    public Transform transform = new();
    public bool activeSelf { get; private set; } = true;
    internal readonly List<Component> components = new();

    public GameObject(string name) { this.name = name; }

    /// <summary>
    /// Only sets the flag, while Unity also calls OnEnable or OnDisable on the object's scripts.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        live.Add(component);
        return component;
    }

    /// <summary>
    /// A name that no component has is ignored silently, while Unity's default logs an error that
    /// the message has no receiver.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components.ToList())
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component
{
    /// <summary>
    /// Runs the routine to its end at once, sleeping through each WaitForSeconds, while Unity
    /// advances it over later frames and returns a Coroutine.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        while (routine.MoveNext())
        {
            if (routine.Current is WaitForSeconds wait) Thread.Sleep(TimeSpan.FromSeconds(wait.seconds));
        }
    }
}

public class WaitForSeconds
{
    public readonly float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Transform
{
    public Vector3 position;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);

    public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
    public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));

    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public static class Time
{
    public static float timeScale = 1f, fixedDeltaTime = 0.02f;
}

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}

public class Sprite : Object { }

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class Collider2D : Component { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying;

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public enum KeyCode { Escape }

public static class Input
{
    // The key and button names that the host says are down this frame.
    public static readonly HashSet<string> down = new();

    public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
    public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();

    public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    public static bool quitRequested;

    /// <summary>
    /// Only sets a flag that Host checks, while Unity closes the running player.
    /// </summary>
    public static void Quit() => quitRequested = true;
}
