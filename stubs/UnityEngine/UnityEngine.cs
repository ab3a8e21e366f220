// Stands in for the Unity engine: the members that src/Assets calls, and Engine.Frame, which runs a frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    }

    // Instantiate starts every copy unturned, so the values are not kept.
    public struct Quaternion
    {
        public Quaternion(float x, float y, float z, float w) { }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public enum Space { Self }

    public enum KeyCode { Keypad2, Keypad4, Keypad6, Keypad8 }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random generator = new();

        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static HashSet<KeyCode> keysDown = new();

        /// <summary>
        /// An axis with no value set reads 0 here, while Unity throws an ArgumentException for an
        /// axis name not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public class Object
    {
        // Callers pass identity or (0, 0, 0, 0), which the engine takes as identity.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject { tag = original.tag };
            copy.transform.position = position;
            foreach (Component c in original.components)
            {
                Component component = (Component)c.MemberwiseClone();
                component.gameObject = copy;
                copy.components.Add(component);
            }
            Engine.scene.Add(copy);
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0) => obj.deadline = Math.Min(obj.deadline, Engine.now + t);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public List<Component> components = new();
        internal bool started;
        internal float deadline = float.PositiveInfinity;

        public GameObject() => transform = new Transform { gameObject = this };

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t)
                    return t;
            return default;
        }

        internal void Send(string message, params object[] arguments)
        {
            foreach (Component c in components)
                c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(c, arguments);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Collider2D : Component
    {
        public float radius;
    }

    public class Transform : Component
    {
        public Vector3 position;
        Vector3 right = Vector3.right, up = Vector3.up, forward = new Vector3(0, 0, 1);

        public void Translate(Vector3 translation)
        {
            position = position + right * translation.x + up * translation.y + forward * translation.z;
        }

        // Euler angles turn in the engine's order: z, then x, then y.
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Turn(ref forward, ref right, eulers.y);
            Turn(ref up, ref forward, eulers.x);
            Turn(ref right, ref up, eulers.z);
        }

        public void LookAt(Vector3 worldPosition)
        {
            forward = Unit(worldPosition - position);
            right = Unit(new Vector3(forward.z, 0, -forward.x));
            if (right.x == 0 && right.z == 0)
                right = Vector3.right;
            up = new Vector3(forward.y * right.z, forward.z * right.x - forward.x * right.z, -forward.y * right.x);
        }

        static void Turn(ref Vector3 a, ref Vector3 b, float degrees)
        {
            float cos = MathF.Cos(degrees * MathF.PI / 180), sin = MathF.Sin(degrees * MathF.PI / 180);
            (a, b) = (a * cos + b * sin, b * cos - a * sin);
        }

        static Vector3 Unit(Vector3 v)
        {
            float length = MathF.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
            return length > 0 ? v * (1 / length) : v;
        }
    }

    public static class Engine
    {
        public static List<GameObject> scene = new();
        internal static float now;
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            GameObject[] objects = scene.ToArray();
            foreach (GameObject o in objects)
                if (!o.started)
                {
                    o.started = true;
                    o.Send("Start");
                }
            foreach (GameObject o in objects)
                o.Send("Update");

            List<Collider2D> colliders = new();
            foreach (GameObject o in objects)
                if (o.GetComponent<Collider2D>() is Collider2D c)
                    colliders.Add(c);
            HashSet<(Collider2D, Collider2D)> overlapping = new();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    float r = a.radius + b.radius;
                    // Any two overlapping colliders get OnTriggerEnter2D here, once when they
                    // begin to overlap. Unity sends it only when one of the two is a trigger and
                    // at least one object has a Rigidbody2D.
                    if (d.x * d.x + d.y * d.y < r * r && overlapping.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        a.gameObject.Send("OnTriggerEnter2D", b);
                        b.gameObject.Send("OnTriggerEnter2D", a);
                    }
                }
            touching = overlapping;
            scene.RemoveAll(o => o.deadline <= now);
            Input.keysDown.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
