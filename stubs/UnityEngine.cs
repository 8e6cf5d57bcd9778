// Stand-in for the Unity engine: only what src/ and the start call. Player.Frame plays one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeFieldAttribute : Attribute { }
    public record struct Color(float r, float g, float b, float a = 1f);
    public enum KeyCode { None, Escape }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }
    public static class Input
    {
        public static KeyCode down;
        public static bool GetKeyDown(KeyCode key) => key == down;
    }
    public static class Application
    {
        public static bool isEditor, quitting;
        public static void Quit() => quitting = true;
    }
    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        internal string scene;
    }

    public class GameObject
    {
        internal readonly List<Component> components = new();
        public bool activeSelf = true;
        public GameObject() => Player.objects.Add(this);
        public GameObject gameObject => this;
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }
    public class Component
    {
        public GameObject gameObject;
    }
    public class MonoBehaviour : Component
    {
        bool started;
        readonly List<IEnumerator> routines = new();
        readonly List<(float at, string name)> invokes = new();
        public void Invoke(string methodName, float time) => invokes.Add((Player.time + time, methodName));
        public void CancelInvoke(string methodName) => invokes.RemoveAll(invoke => invoke.name == methodName);
        /// <summary>
        /// Whatever the routine yields is ignored here: each step resumes on the next frame. Unity
        /// instead waits on yielded objects such as WaitForSeconds.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
        }
        void Call(string name) =>
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        internal void Frame()
        {
            if (!started) { started = true; Call("Start"); }
            Call("Update");
            routines.RemoveAll(routine => !routine.MoveNext());
            var due = invokes.FindAll(invoke => invoke.at <= Player.time);
            invokes.RemoveAll(due.Contains);
            due.ForEach(invoke => Call(invoke.name));
        }
    }

    public static class Player
    {
        public static List<GameObject> objects = new();
        public static float time;
        public static void Frame(float seconds)
        {
            time += seconds;
            SceneManagement.SceneManager.Advance();
            foreach (var gameObject in objects.ToArray())
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>())
                    if (gameObject.activeSelf) behaviour.Frame();
            Input.down = KeyCode.None;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Color color = new(1f, 1f, 1f); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new();
        static AsyncOperation loading;
        public static AsyncOperation LoadSceneAsync(string sceneName) => loading = new AsyncOperation { scene = sceneName };
        internal static void Advance()
        {
            if (loading == null) return;
            // Progress rises by a fixed 0.45 per frame (0, 0.45, 0.9), and the scene is built on
            // the frame after it reaches 0.9. In Unity, progress follows the actual load.
            if (loading.progress < 0.9f) { loading.progress += 0.45f; return; }
            Player.objects.Clear();
            scenes[loading.scene]();
            loading.isDone = true;
            loading = null;
        }
    }
}
