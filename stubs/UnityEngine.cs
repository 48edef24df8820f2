// Stand-in for the Unity engine, which can't run here: only what the game's scripts and the host
// example call. It runs the scripts as the engine would (frames, messages, Invoke, active objects,
// scene loads) and draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>
        /// Removes a GameObject and its children from the scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            foreach (GameObject gone in ((GameObject)obj).Tree())
                GameObject.all.Remove(gone);
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The objects of the current scene.
        /// </summary>
        public static List<GameObject> all = new List<GameObject>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        /// <summary>
        /// Active only while in the scene, set active, and under active parents.
        /// </summary>
        public bool activeInHierarchy => all.Contains(this) && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component => Tree().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        public Component AddComponent(string className) => Add((Component)Activator.CreateInstance(AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className)).First(t => t != null)));

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method on this object's scripts; no receiver is no error.
        /// </summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName);
        }

        /// <summary>
        /// Calls the method on the scripts of this object and of all its children.
        /// </summary>
        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            foreach (GameObject g in Tree())
                g.SendMessage(methodName, options);
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        /// <summary>
        /// This object, then its children and theirs.
        /// </summary>
        internal List<GameObject> Tree()
        {
            List<GameObject> tree = new List<GameObject> { this };
            foreach (GameObject child in all.Where(g => g.transform.parent == transform).ToList())
                tree.AddRange(child.Tree());
            return tree;
        }
    }

    public enum SendMessageOptions { DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Calls the method by name after the given seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// The frame loop, which the host calls once for each frame of 0.1 s.
    /// </summary>
    public static class Engine
    {
        internal static double time;
        internal static List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();

        public static void Frame()
        {
            // An async load moves on in unscaled time, and swaps the scene when done.
            AsyncOperation load = Application.loading;
            if (load != null && (load.progress += 0.25f) >= 1)
                Application.LoadLevel(load.level);
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Running(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(Running))
                Call(behaviour, "Update");
            // A small margin keeps the sums of 0.1 s frames on time.
            foreach (var due in invokes.Where(i => i.due <= time + 0.0001 && Time.timeScale > 0).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                Call(due.behaviour, due.method);
            }
            GUI.drawn.Clear();
            foreach (MonoBehaviour behaviour in behaviours.Where(Running))
                Call(behaviour, "OnGUI");
            Input.pressed = KeyCode.None;
        }

        static bool Running(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        /// <summary>
        /// Calls a method by name, private ones too, as Unity does.
        /// </summary>
        internal static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion { }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public class GUIStyle { }

    public class GUISkin
    {
        public GUIStyle[] customStyles;
    }

    public static class GUI
    {
        public static GUISkin skin;
        /// <summary>
        /// The label texts drawn in the current frame.
        /// </summary>
        public static List<string> drawn = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 0.1f * timeScale;
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class AudioSource : Behaviour { }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>
        /// The key the host presses for one frame.
        /// </summary>
        public static KeyCode pressed;

        public static bool GetKeyDown(KeyCode key) => key == pressed;
    }

    /// <summary>
    /// Keeps its keys in a small text file in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

        public static bool HasKey(string key) => Read().ContainsKey(key);

        public static int GetInt(string key) => Read().GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AsyncOperation
    {
        public float progress;
        internal string level;
    }

    public static class Application
    {
        /// <summary>
        /// The host builds the scene of this name.
        /// </summary>
        public static Action<string> buildScene;
        public static bool quit;
        internal static AsyncOperation loading;

        public static AsyncOperation LoadLevelAsync(string name) => loading = new AsyncOperation { level = name };

        /// <summary>
        /// Drops every object of the old scene and has the host build the new one.
        /// </summary>
        public static void LoadLevel(string name)
        {
            GameObject.all.Clear();
            Engine.invokes.Clear();
            loading = null;
            buildScene(name);
        }

        public static void Quit() => quit = true;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
