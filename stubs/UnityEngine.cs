// Stand-in for the Unity engine's UnityEngine API: not Unity's code, only the members that the
// scripts in src/ call, kept as plain as they can be. Engine.cs does the player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity's core objects, kept as plain data: each GameObject adds itself to Engine.objects and
    /// keeps its components in a list, and the frame loop in Engine.cs looks through that list.
    /// Messages reach a script through reflection on the method's name, so a private method is
    /// called as well. Destroy only applies to GameObjects, and it hides the object at once.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed GameObject is deactivated and leaves the scene.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here, and at once; Unity also destroys components,
            // and it waits until the end of the frame.
            if (obj is GameObject gameObject && !gameObject.destroyed)
            {
                gameObject.SetActive(false);
                gameObject.destroyed = true;
                Engine.objects.Remove(gameObject);
            }
        }

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        /// <summary>Runs Awake (the first time) and OnEnable, or OnDisable, as the state changes.</summary>
        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (value)
                {
                    Engine.Wake(behaviour);
                }
                else
                {
                    Engine.routines.RemoveAll(r => r.owner == behaviour);
                    if (behaviour.enabled)
                    {
                        behaviour.Call("OnDisable");
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (active && component is MonoBehaviour behaviour)
            {
                Engine.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        internal List<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToList();

        /// <summary>
        /// If no script has the method, nothing happens here; Unity's SendMessage logs an error by
        /// default when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Call(methodName, value);
            }
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);

        public void StartCoroutine(string methodName) => Engine.StartRoutine(this, (IEnumerator)Call(methodName), methodName);

        /// <summary>Stops that very enumerator: a new one from the same method stops nothing.</summary>
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.owner == this && r.routine == routine);

        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        /// <summary>A message: the method of that name, private ones too, if this script has one.</summary>
        internal object Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    /// <summary>
    /// The type is ignored here: Unity adds the required component when the script is added, and
    /// this stub adds nothing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in memory; a missing key reads 0 or "".</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;

        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Its clip plays for length seconds, unless it loops or is stopped.</summary>
    public class AudioSource : Behaviour
    {
        public bool loop;
        /// <summary>
        /// Every clip lasts this fixed second here, where Unity takes the length from the clip.
        /// </summary>
        public float length = 1;
        bool playing;
        float end;

        public bool isPlaying => playing && (loop || Time.time < end);

        public void PlayDelayed(float delay)
        {
            playing = true;
            end = Time.time + delay + length;
        }

        public void Stop() => playing = false;
    }

    /// <summary>Alive from Play until Stop or until its duration has passed.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1;
        bool playing;
        float end;

        public void Play()
        {
            playing = true;
            end = Time.time + duration;
        }

        public void Stop() => playing = false;

        /// <summary>
        /// withChildren is ignored.
        /// </summary>
        public bool IsAlive(bool withChildren) => playing && Time.time < end;
    }

    public class Renderer : Behaviour
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class Animator : Behaviour
    {
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    /// <summary>A box of size around transform.position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override bool OverlapPoint(Vector2 point) => enabled && gameObject.activeSelf
            && Math.Abs(point.x - transform.position.x) <= size.x / 2 && Math.Abs(point.y - transform.position.y) <= size.y / 2;

        internal bool Overlaps(BoxCollider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) < (size.x + other.size.x) / 2
            && Math.Abs(transform.position.y - other.transform.position.y) < (size.y + other.size.y) / 2;
    }

    public class BoxCollider : Behaviour
    {
    }

    public class Rigidbody2D : Component
    {
    }

    public class Collision2D
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject;
    }

    /// <summary>One screen unit is one world unit.</summary>
    public class Camera : Behaviour
    {
        public static Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool buttonDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active;

        /// <summary>
        /// Only the name changes here; Unity also unloads the current scene's objects, which stay
        /// here.
        /// </summary>
        public static void LoadScene(string sceneName) => active.name = sceneName;

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public bool raycastTarget = true;
    }
}
