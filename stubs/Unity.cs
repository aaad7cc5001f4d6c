// Stand-in for the Unity engine: a plain replacement with only the members that src/ calls,
// written from those calls. It keeps the scene's objects, calls the scripts' messages and keeps
// PlayerPrefs; nothing is drawn, played or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only each object's own activeSelf is checked here. A child of an inactive parent is
            // therefore still found, unlike Unity, which skips objects inactive in the hierarchy.
            return SceneManager.objects.Where(g => g.activeSelf)
                .SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        /// <summary>
        /// Destruction happens at once here. Unity instead delays it until after the current update
        /// loop. Children parented through Transform are also left in place here, whereas Unity
        /// destroys them with their parent.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                SceneManager.objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            SceneManager.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Call("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A message no component has is silently skipped here. Unity by default logs an error that
        /// the message has no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            components.ToList().ForEach(c => c.Call(methodName, value));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Calls a message by name, private ones too, as Unity does; a component without it is skipped.
        internal void Call(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Transform : Component, IEnumerable
    {
        List<Transform> children = new List<Transform>();
        Transform parent;

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A null parent throws here. Unity's SetParent(null) instead moves the transform to the
        /// scene root.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent.children.Add(this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
        }

        internal void RunInvokes()
        {
            foreach (KeyValuePair<string, float> due in invokes.Where(i => i.Value <= Time.time).ToList())
            {
                invokes.Remove(due);
                Call(due.Key);
            }
        }
    }

    public static class PlayerPrefs
    {
        const string Path = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, int>();
                    foreach (string line in File.Exists(Path) ? File.ReadAllLines(Path) : new string[0])
                    {
                        int split = line.LastIndexOf('=');
                        prefs[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key)
        {
            return Prefs.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void Save()
        {
            File.WriteAllLines(Path, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Application
    {
        public static string loadedLevelName { get { return SceneManager.loaded; } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x; this.y = y;
        }
    }

    public class Collider2D : Component { }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Component
    {
        float playAt = float.MaxValue;

        public bool isPlaying { get { return Time.time >= playAt; } }

        public void PlayDelayed(float delay)
        {
            playAt = Time.time + delay;
        }

        public void Pause()
        {
            playAt = float.MaxValue;
        }
    }

    public class AudioListener : Component
    {
        public static bool pause;
    }

    public class Sprite : Object { }

    public interface ISocialPlatform
    {
        void Authenticate(Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            if (Social.Active != null) Social.Active.Authenticate(callback); else callback(false);
        }
    }

    // Routes to the active platform; with none, calls answer false and keep nothing.
    public static class Social
    {
        public static ISocialPlatform Active;
        public static LocalUser localUser = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (Active != null) Active.ReportProgress(achievementID, progress, callback); else callback(false);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Active != null) Active.ReportScore(score, board, callback); else callback(false);
        }

        public static void ShowAchievementsUI()
        {
            Active?.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active?.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string loaded;
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>
        /// The new scene is built before LoadScene returns here. In Unity the load completes in the
        /// next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            objects.Where(g => !g.kept).ToList().ForEach(Object.Destroy);
            loaded = sceneName;
            builders[sceneName]();
        }

        // Not in Unity: the host registers the method that builds a scene.
        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        // Not in Unity: the host runs one frame of this length: Start once, then Update and due Invokes.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(s => s && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s && s.gameObject.activeSelf))
            {
                script.Call("Update");
                script.RunInvokes();
            }
        }
    }
}
