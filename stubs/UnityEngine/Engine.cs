// Plain stand-in for the game engine: objects, the frame, coroutines, time and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>What the engine does between the scripts: runs the frame and loads scenes.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new();
        static HashSet<(Collider, Collider)> touching = new();

        /// <summary>Starts over with these scenes in build order and loads the first.</summary>
        public static void Reset(params (string name, Action build)[] scenes)
        {
            Time.frameCount = 0;
            Application.isPlaying = true;
            SceneManager.scenes = scenes.ToList();
            SceneManager.LoadScene(0);
            SceneManager.Apply();
        }

        internal static List<T> All<T>() =>
            objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Send(MonoBehaviour target, string message, params object[] args) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, args);

        public static void Frame()
        {
            Time.frameCount++;
            var live = All<MonoBehaviour>();
            foreach (var b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in live.Where(b => b.enabled)) Send(b, "Update");
            foreach (var b in live) b.Resume();
            Physics.SyncTransforms();
            var now = new HashSet<(Collider, Collider)>();
            // Only controller-against-trigger pairs are checked, and only OnTriggerEnter is sent,
            // once per new overlap; Unity also sends OnTriggerStay and OnTriggerExit.
            foreach (var c in All<CharacterController>())
                foreach (var t in All<Collider>().Where(t => t.isTrigger && t.Overlaps(c)))
                    if (now.Add((c, t)) && !touching.Contains((c, t)))
                    {
                        foreach (var b in t.gameObject.components.OfType<MonoBehaviour>()) Send(b, "OnTriggerEnter", c);
                        foreach (var b in c.gameObject.components.OfType<MonoBehaviour>()) Send(b, "OnTriggerEnter", t);
                    }
            touching = now;
            objects.RemoveAll(o => o.destroyed);
            SceneManager.Apply();
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj) => obj.destroyed = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        List<(IEnumerator routine, float due)> routines = new();

        /// <summary>Runs the routine to its first yield now; the frame resumes it when its wait is over.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime)));
        }

        internal void Resume()
        {
            foreach (var r in routines.ToList())
                if (r.due <= Time.time + 0.001f)
                {
                    routines.Remove(r);
                    StartCoroutine(r.routine);
                }
        }

        public static void print(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Time
    {
        public static int frameCount;
        /// <summary>
        /// Every frame here lasts exactly 0.02 s and time is frames times that; in Unity, deltaTime
        /// varies from frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => frameCount * deltaTime;
    }

    public static class Application
    {
        public static bool isPlaying;
        public static void Quit() => isPlaying = false;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public enum KeyCode { W, A, S, D, Space, LeftControl, Alpha1 }

    /// <summary>Fed by the host: the keys held this frame, those newly pressed, and the mouse movement.</summary>
    public static class Input
    {
        public static HashSet<KeyCode> held = new(), down = new();
        public static float mouseX, mouseY;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// The button name is ignored here and Space always answers; Unity reads the named button
        /// from its input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => GetKeyDown(KeyCode.Space);

        /// <summary>
        /// Keyboard axes jump straight to -1, 0 or 1, and an unknown name reads the mouse's Y.
        /// Unity smooths keyboard axes and throws for an undefined axis.
        /// </summary>
        public static float GetAxis(string axisName) => axisName switch
        {
            "Horizontal" => Held(KeyCode.D) - Held(KeyCode.A),
            "Vertical" => Held(KeyCode.W) - Held(KeyCode.S),
            "Mouse X" => mouseX,
            _ => mouseY,
        };

        static float Held(KeyCode key) => held.Contains(key) ? 1 : 0;
    }
}
