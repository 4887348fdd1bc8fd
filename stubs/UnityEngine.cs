// Stand-in for the Unity engine: the objects, the frame loop, box physics, the animator and the
// services that the game's scripts call. It renders nothing and plays no sound: what would be
// heard or opened is printed, and the host reads the rest off the objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Clones a prefab or a scene object with copies of its components. Every field that pointed
        /// at a part of the original points at the clone's own part.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, only the object's own components are copied; child objects are not
            // cloned.
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.components.Clear();
            clone.SetActive(original.activeSelf);
            Dictionary<object, object> parts = new Dictionary<object, object> { { original, clone } };
            foreach (Component component in original.components)
            {
                Component copy = component.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
                parts[component] = copy;
            }
            foreach (Component copy in clone.components)
            {
                for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(copy);
                        if (value != null && parts.TryGetValue(value, out object part))
                        {
                            field.SetValue(copy, part);
                        }
                        else if (value is Object[] array)
                        {
                            Array own = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                            for (int i = 0; i < array.Length; i++)
                            {
                                own.SetValue(array[i] != null && parts.TryGetValue(array[i], out part) ? part : array[i], i);
                            }
                            field.SetValue(copy, own);
                        }
                    }
                }
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelfValue = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool active { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelfValue = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        /// <summary>
        /// A world position on its own: unlike Unity, moving a parent leaves its children where
        /// they are.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public void Translate(Vector3 translation)
        {
            // Ignores rotation, where Unity's Translate moves in the object's own space by
            // default.
            position = position + translation;
        }
    }

    /// <summary>
    /// The engine's loop, run by the host: one call a frame, and messages to every script.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IReadOnlyList<GameObject> scene { get { return objects; } }

        /// <summary>
        /// Takes a scene object out of the scene: its scripts never run and it never collides.
        /// </summary>
        public static GameObject Prefab(GameObject template)
        {
            objects.Remove(template);
            return template;
        }

        /// <summary>
        /// Empties the scene and sets time, input, saved prefs and the services back to a fresh start.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            nextFrame.Clear();
            touching.Clear();
            Time.time = 0;
            Input.touches = new Touch[0];
            Input.keys.Clear();
            GUI.labels.Clear();
            AudioListener.volume = 1;
            Application.hasQuit = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Advertisement.nextResult = ShowResult.Finished;
            PlayerPrefs.path = null;
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            Action[] due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action action in due)
            {
                action();
            }
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts)
            {
                // Unlike Unity, which runs Awake once the object is active even with the script
                // disabled, and at once on Instantiate, Awake here waits for an enabled script and
                // the next frame.
                if (!script.awoken && Running(script))
                {
                    script.awoken = true;
                    Send(script, "Awake");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && Running(script))
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            Physics(seconds);
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && Running(script))
                {
                    Send(script, "Update");
                }
            }
            GUI.labels.Clear();
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && Running(script))
                {
                    Send(script, "OnGUI");
                }
            }
        }

        public static void SendMessage(string message, object value)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (Running(script))
                {
                    Send(script, message, value);
                }
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            return scripts;
        }

        static bool Running(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeInHierarchy;
        }

        static void Send(MonoBehaviour script, string message, params object[] values)
        {
            (Type, string) key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            method?.Invoke(script, values);
        }

        static void SendToObject(GameObject gameObject, string message, object value)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour script && Running(script))
                {
                    Send(script, message, value);
                }
            }
        }

        /// <summary>
        /// Gravity for bodies, solid boxes they rest on, and trigger enter messages.
        /// </summary>
        static void Physics(float seconds)
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject gameObject in objects)
            {
                Collider collider = gameObject.GetComponent<Collider>();
                if (collider != null && gameObject.activeInHierarchy)
                {
                    colliders.Add(collider);
                }
            }
            foreach (Collider body in colliders)
            {
                Rigidbody rigidbody = body.GetComponent<Rigidbody>();
                if (rigidbody == null || body.isTrigger)
                {
                    continue;
                }
                rigidbody.velocity.y -= 9.81f * seconds;
                body.transform.position.y += rigidbody.velocity.y * seconds;
                foreach (Collider solid in colliders)
                {
                    if (solid != body && !solid.isTrigger && body.Overlaps(solid))
                    {
                        // A body overlapping a solid box is set on its top whichever side it came
                        // from, unlike Unity's collision response.
                        body.transform.position.y = solid.transform.position.y + (solid.size.y + body.size.y) / 2;
                        rigidbody.velocity.y = Math.Max(rigidbody.velocity.y, 0);
                        SendToObject(body.gameObject, "OnCollisionStay", new Collision());
                        SendToObject(solid.gameObject, "OnCollisionStay", new Collision());
                    }
                }
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Unity sends trigger messages only when one of the pair has a rigidbody; here
                    // any overlapping pair with a trigger gets them, and only on entry, with no
                    // stay or exit message.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            SendToObject(a.gameObject, "OnTriggerEnter", b);
                            SendToObject(b.gameObject, "OnTriggerEnter", a);
                        }
                    }
                }
            }
            touching = now;
        }
    }

    /// <summary>
    /// A box of the given size around its object's position: solid, or a trigger.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 size;
        public bool isTrigger;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            // Boxes never rotate or scale here, and faces that only touch do not count as
            // overlapping.
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2
                && Math.Abs(a.z - b.z) < (size.z + other.size.z) / 2;
        }
    }

    /// <summary>
    /// Falls under gravity and moves by its velocity on y; x and z belong to the scripts.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collision
    {
    }

    /// <summary>
    /// Follows its parameters: each one the scene names leads to a state, and clearing a bool
    /// goes back from that state to the default one.
    /// </summary>
    public class Animator : Behaviour
    {
        public string defaultState;
        public Dictionary<string, string> states = new Dictionary<string, string>();
        string state;

        public string currentState { get { return state ?? defaultState; } }

        public void SetTrigger(string name)
        {
            if (states.TryGetValue(name, out string next))
            {
                state = next;
            }
        }

        public void SetBool(string name, bool value)
        {
            if (value)
            {
                SetTrigger(name);
            }
            else if (states.TryGetValue(name, out string from) && currentState == from)
            {
                state = defaultState;
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(currentState);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override Component Copy()
        {
            Renderer copy = (Renderer)base.Copy();
            // Each copy gets a fresh material, so a clone starts at offset zero instead of the
            // original's.
            copy.material = new Material();
            return copy;
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    /// <summary>
    /// Kept in the file that the host names, or in memory when none is named.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values = new Dictionary<string, int>();
                if (file != null && File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] pair = line.Split('=');
                        values[pair[0]] = int.Parse(pair[1]);
                    }
                }
            }
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        /// <summary>
        /// Writes the file only when the value changes.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            // Unity keeps PlayerPrefs in memory until Save or quit; here each change is written to
            // the file at once.
            if (!values.TryGetValue(key, out int old) || old != value)
            {
                values[key] = value;
                Save();
            }
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            if (file != null)
            {
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, int> pair in values)
                {
                    lines.Add(pair.Key + "=" + pair.Value);
                }
                File.WriteAllLines(file, lines);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    /// <summary>
    /// Touches and held keys of the coming frame, as the host sets them.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }

        public Vector2 position { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public enum KeyCode
    {
        Escape,
        Menu
    }

    public enum RuntimePlatform
    {
        Android
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Set by Quit, for the host to end.
        /// </summary>
        public static bool hasQuit;

        /// <summary>
        /// Fixed to Android, where Unity reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void Quit()
        {
            // Unlike Unity, the program keeps running; Program reads this flag and stops reading
            // commands.
            hasQuit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // Prints the clip's name instead of playing it; volumeScale is ignored.
            if (AudioListener.volume > 0)
            {
                Console.WriteLine("sound " + clip.name);
            }
        }

        // No music plays here, so there is nothing to pause.
        public void Pause()
        {
        }

        public void UnPause()
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Unity's value can reach 1; NextDouble stays below 1, so here it never does.
        /// </summary>
        public static float value { get { return (float)random.NextDouble(); } }

        public static float Range(float min, float max)
        {
            // Unity's float Range can return max; here it stays below it.
            return min + (max - min) * value;
        }

        /// <summary>
        /// max is left out; with min above max the result lies in (max, min].
        /// </summary>
        public static int Range(int min, int max)
        {
            return min <= max ? random.Next(min, max) : min - random.Next(min - max);
        }
    }

    public static class Mathf
    {
        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    /// <summary>
    /// Keeps the labels drawn in the current frame, for the host to show.
    /// </summary>
    public static class GUI
    {
        public static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            // Draws nothing; position and style are ignored and only the text is kept.
            labels.Add(text);
        }
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed to 1080 by 1920, where Unity reports the real screen.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active { get; set; }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        void ShowAchievementsUI();

        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.SceneManagement
{
    // CharacterChange imports this namespace and calls nothing in it.
    public static class SceneManager
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Sprite : Object
    {
    }
}
