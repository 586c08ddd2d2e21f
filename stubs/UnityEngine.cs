// A plain stand-in for the Unity engine: only the members that the scripts and their host (the
// example and the tests) use; no physics, rendering or scene loading. The host sends the messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();

        public string name;

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

        // Calls the named method, public or not, on each of this object's components that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;

        public Vector3 eulerAngles;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class ParticleSystem : Component
    {
        public EmissionModule emission { get; } = new EmissionModule();

        // A handle into its system: the copy that a script keeps sets the system's own rate.
        public class EmissionModule
        {
            public float rate;
        }
    }
}
