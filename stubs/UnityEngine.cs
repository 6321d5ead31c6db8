// Stand-in for the Unity engine: what the project calls, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 zero => default;
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

public struct Color { public static Color green, red; }
public enum ForceMode { Acceleration }
public class SerializeField : Attribute { }
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
public class WaitForSeconds(float seconds) { public float seconds = seconds; }
public static class Time { public static float deltaTime = 0.02f; }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message) => Log(message);
}

public class GameObject
{
    public Vector3 position, eulerAngles, forward = new(0, 0, 1);
    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        var behaviour = new T { gameObject = this };
        Engine.Behaviours.Add(behaviour);
        // Start runs here, inside AddComponent, unlike Unity, which calls it just before the
        // component's first update.
        typeof(T).GetMethod("Start", Engine.Private)?.Invoke(behaviour, null);
        return behaviour;
    }
}

public class MonoBehaviour
{
    public GameObject gameObject;
    public bool enabled = true;
    internal Dictionary<IEnumerator, float> routines = new();
    public GameObject transform => gameObject;
    public T GetComponent<T>() where T : MonoBehaviour => (T)Engine.Behaviours.Find(b => b.gameObject == gameObject && b is T);
    /// <summary>
    /// Nothing runs until the next Tick, unlike Unity, which runs a coroutine to its first yield at
    /// once.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => routines[routine] = 0;
    public void StopAllCoroutines() => routines.Clear();
    /// <summary>
    /// Removal happens at once here, while Unity destroys at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject gameObject) => Engine.Behaviours.RemoveAll(b => b.gameObject == gameObject);
}

public class Rigidbody : MonoBehaviour
{
    public bool isKinematic;
    private Vector3 _velocity;
    public void AddForce(Vector3 force, ForceMode mode)
    {
        if (!isKinematic)
            transform.position += (_velocity += force * Time.deltaTime) * Time.deltaTime;
    }
}

public static class Engine
{
    internal const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
    internal static readonly List<MonoBehaviour> Behaviours = new();
    public static void Tick()
    {
        foreach (var behaviour in Behaviours.ToList())
        {
            if (behaviour.enabled)
                behaviour.GetType().GetMethod("FixedUpdate", Private)?.Invoke(behaviour, null);
            foreach (var routine in behaviour.routines.Keys.ToList())
                if ((behaviour.routines[routine] -= Time.deltaTime) <= 0)
                    behaviour.routines[routine] = routine.MoveNext() ? ((WaitForSeconds)routine.Current).seconds : float.PositiveInfinity;
        }
    }
}
