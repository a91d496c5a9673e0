// Stand-in for the core of the Unity engine (UnityEngine): objects, components, transforms, vectors, time,
// input, and the frame loop that the host calls. Only the members that the scripts, AudioPlayer, iTween
// and the example call; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal bool kept;

        /// <summary>False for null and for what a level load destroyed.</summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static void DontDestroyOnLoad(Object target) => target.kept = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                PlayerLoop.fresh.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>The first object of that name that is active, its parents active too.</summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine at once up to its first yield; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine);

        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>World position and Euler angles; a parent does not move its children here.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent;

        public void Rotate(float x, float y, float z)
        {
            Vector3 e = eulerAngles + new Vector3(x, y, z);
            eulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
        }

        /// <summary>Moves in world axes: nothing that translates here is rotated.</summary>
        public void Translate(Vector3 translation) => position = position + translation;

        public Transform FindChild(string name) => GameObject.scene.FirstOrDefault(g => g.transform.parent == this && g.name == name)?.transform;
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 right => new Vector3(1f, 0f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    public static class Mathf
    {
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Input
    {
        internal static int mouseDown = -1;

        /// <summary>There is no keyboard here.</summary>
        public static bool GetKey(string name) => false;
        public static bool GetMouseButtonDown(int button) => mouseDown == button;

        /// <summary>The host's press: it holds for the next frame only.</summary>
        public static void PressMouseButton(int button) => mouseDown = button;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Camera : Behaviour
    {
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public class SerializeField : Attribute
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    /// <summary>The host's side of the engine: it calls Frame once a frame.</summary>
    public static class PlayerLoop
    {
        internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();

        /// <summary>
        /// Advances Time, runs Awake then Start on the components new since the last frame, Update on the
        /// enabled behaviours of active objects, then the coroutines whose wait has run out.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] started = fresh.ToArray();
            fresh.Clear();
            Array.ForEach(started, b => Call(b, "Awake"));
            Array.ForEach(started, b => Call(b, "Start"));
            foreach (GameObject g in GameObject.scene.ToArray().Where(g => g.activeInHierarchy))
            {
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray().Where(b => b.enabled))
                {
                    Call(b, "Update");
                }
            }
            Input.mouseDown = -1;
            foreach (var w in waiting.ToArray().Where(w => Time.time >= w.resumeAt))
            {
                waiting.Remove(w);
                Resume(w.owner, w.routine);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner && routine.MoveNext())
            {
                waiting.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0f)));
            }
        }

        private static void Call(MonoBehaviour b, string method)
        {
            if (b)
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                    ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }
}
