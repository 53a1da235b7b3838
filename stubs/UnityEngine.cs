// Plain stand-in for the Unity engine: runs the game's scripts frame by frame, with no rendering, physics or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum KeyCode { Space, M, X }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static float Abs(float f) => MathF.Abs(f);
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
        public static float Sin(float f) => MathF.Sin(f);
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is fixed at 0.02 every frame, unlike Unity, where it is the measured length of
        /// the last frame.
        /// </summary>
        public const float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
        public static float fixedTime { get; internal set; }
    }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new(), released = new(), down = new(), up = new();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static void Press(KeyCode key) => pressed.Add(key);
        public static void Release(KeyCode key) => released.Add(key);

        internal static void NextFrame()
        {
            (down, pressed, up, released) = (pressed, down, released, up);
            pressed.Clear();
            released.Clear();
        }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public class Object
    {
        /// <summary>
        /// Only a GameObject can be destroyed here: a component fails the cast, while Unity removes
        /// just that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string name, tag;
        public readonly Transform transform = new();
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake runs here, unlike Unity, which calls Awake at once on a component added to
            // an active object.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, params object[] args)
        {
            // A message that no component answers is ignored here, while Unity's SendMessage logs
            // an error by default.
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName, args);
        }
    }

    public class Transform
    {
        public Vector2 position;
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invoke(this, methodName, repeatRate) { due = Time.fixedTime + time });

        public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => i.target == this && i.method == methodName);

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever a routine yields, it resumes one step each later frame; in Unity the
            // yielded value, such as WaitForSeconds, decides the wait.
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine, Engine.frame));
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class AudioSource : Component
    {
        public float volume = 1;
    }

    public class Collider2D : Component { }

    /// <summary>
    /// The host's side of the engine: registers scenes in build order, loads one and runs frames.
    /// </summary>
    public static class Engine
    {
        internal record Invoke(MonoBehaviour target, string method, float rate) { public float due; }

        static readonly List<(string name, Action layout)> scenes = new();
        internal static readonly List<GameObject> objects = new(), destroyed = new();
        internal static readonly List<Invoke> invokes = new();
        internal static readonly List<(Component owner, IEnumerator routine, int frame)> coroutines = new();
        internal static int frame, pending = -1;

        public static string activeScene { get; private set; }

        public static void AddScene(string name, Action layout) => scenes.Add((name, layout));
        internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

        /// <summary>Drops the scene before, lays out the scene at buildIndex and wakes its components.</summary>
        public static void Load(int buildIndex)
        {
            objects.Clear();
            destroyed.Clear();
            invokes.Clear();
            coroutines.Clear();
            pending = -1;
            (activeScene, var layout) = scenes[buildIndex];
            layout();
            foreach (var component in AllComponents())
                Call(component, "Awake");
        }

        public static void Frame()
        {
            Input.NextFrame();
            var components = AllComponents();
            foreach (var component in components)
            {
                if (!component.started)
                {
                    component.started = true;
                    Call(component, "Start");
                }
                // FixedUpdate runs exactly once per frame here, whereas Unity runs it as many
                // times as fixed steps fit into the frame.
                Call(component, "FixedUpdate");
            }
            foreach (var component in components)
                Call(component, "Update");
            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.due <= Time.fixedTime + 0.001f)
                {
                    invoke.due += invoke.rate;
                    Call(invoke.target, invoke.method);
                }
            }
            foreach (var coroutine in coroutines.ToArray())
            {
                if (coroutine.frame < frame && !coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);
            }
            foreach (var gameObject in destroyed)
            {
                objects.Remove(gameObject);
                invokes.RemoveAll(i => i.target.gameObject == gameObject);
                coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
            }
            destroyed.Clear();
            if (pending >= 0)
                Load(pending);
            Time.fixedTime += Time.fixedDeltaTime;
            frame++;
        }

        static List<Component> AllComponents()
        {
            var all = new List<Component>();
            foreach (var gameObject in objects)
                all.AddRange(gameObject.components);
            return all;
        }

        internal static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => LoadScene(Engine.IndexOf(sceneName));
    }
}
