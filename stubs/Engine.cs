/*
 * A plain stand-in for Unity, written to let these scripts run without the engine: objects and
 * their components, behaviours and coroutines, input, time, the camera's ray and the few engine
 * components (Animator, AudioSource, Material, MeshRenderer) that the scripts touch. Host drives it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// SetActive only flips a flag here; Unity also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            void Collect(Transform t)
            {
                if (!t.gameObject.activeInHierarchy) return;
                found.AddRange(t.gameObject.components.OfType<T>());
                foreach (var child in t.children) Collect(child);
            }
            Collect(transform);
            return found.ToArray();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        /// <summary>
        /// In this stub localRotation is the very same value as rotation and ignores the parent,
        /// unlike Unity, where it is relative to the parent.
        /// </summary>
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform value)
        {
            parent?.children.Remove(this);
            parent = value;
            value?.children.Add(this);
        }

        /// <summary>Follows an "a/b" path through the children by name; null where there is none.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var step in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == step);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(new Coroutine { routine = routine, owner = this });

        public Coroutine StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, Host.Methods);
            return Host.StartCoroutine(new Coroutine { routine = (IEnumerator)method.Invoke(this, null), owner = this, method = methodName });
        }

        public void StopCoroutine(IEnumerator routine) => Host.coroutines.RemoveAll(c => c.routine == routine);

        public void StopCoroutine(string methodName) => Host.coroutines.RemoveAll(c => c.owner == this && c.method == methodName);

        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal string method;
        internal object wait;
        internal int frame;
        internal double wake;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Host.time;
    }

    public enum KeyCode { Alpha0, Alpha9, R }

    public static class Input
    {
        internal static bool held, down;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is ever reported here; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    /// <summary>The main camera stands at z = 0 and looks along +z.</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();
        /// <summary>
        /// The ray starts at the screen point itself and runs straight along +z, without Unity's
        /// projection through the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 point) => new Ray(new Vector3(point.x, point.y, 0), new Vector3(0, 0, 1));
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>The nearest active object whose unit box around its position the ray passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            var nearest = float.PositiveInfinity;
            foreach (var o in Host.objects.Where(o => o.activeInHierarchy))
            {
                float near = 0, far = float.PositiveInfinity;
                var miss = false;
                var p = o.transform.position;
                foreach (var (from, along, centre) in new[] { (ray.origin.x, ray.direction.x, p.x), (ray.origin.y, ray.direction.y, p.y), (ray.origin.z, ray.direction.z, p.z) })
                {
                    if (along == 0)
                    {
                        miss |= Math.Abs(from - centre) > 0.5f;
                        continue;
                    }
                    float a = (centre - 0.5f - from) / along, b = (centre + 0.5f - from) / along;
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (!miss && near <= far && near < nearest)
                {
                    nearest = near;
                    hit.transform = o.transform;
                }
            }
            return hit.transform != null;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        string state;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// The layer index is ignored; one state serves every layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => name == state;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// In this stub isPlaying stays true until Stop is called, unlike Unity, where it turns
        /// false once the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Material
    {
        public Color color;
        public int renderQueue;
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        readonly HashSet<string> keywords = new HashSet<string>();
        public void SetInt(string name, int value) => ints[name] = value;
        public int GetInt(string name) => ints.GetValueOrDefault(name);
        public void EnableKeyword(string keyword) => keywords.Add(keyword);
        public void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }

    public class MeshRenderer : Component
    {
        Material current;
        /// <summary>
        /// The first read makes a blank Material, where Unity hands back a copy of the renderer's
        /// shared material.
        /// </summary>
        public Material material { get => current ??= new Material(); set => current = value; }
    }

    /// <summary>Nothing is drawn: a renderer is not rebuilt.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode { Zero = 0, One = 1, SrcAlpha = 5, OneMinusSrcAlpha = 10 }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Named by the scripts' using directives alone.</summary>
    public static class SceneManager { }
}
