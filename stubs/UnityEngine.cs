// Stands in for the Unity engine (UnityEngine): objects, components, the frame loop and the host's
// pointer and scene loading, with only the members that src/ and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public override string ToString() => name;

        /// <summary>
        /// Only GameObjects are removed here, and at once; Unity also destroys components and
        /// defers destruction to the frame's end.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                go.Remove();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            GameObject copy = original.Copy(parent, original.name + "(Clone)");
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// A component argument throws here on the cast; Unity accepts one and keeps its
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && live.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to
            // objects made with new GameObject.
            transform = AddComponent<RectTransform>();
            live.Add(this);
        }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next Host.Step here; Unity calls it inside AddComponent when the
            // object is active.
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently here; Unity logs an error by
            // default.
            foreach (Component component in components.ToArray())
                Host.Call(component, methodName, value);
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            return live.FirstOrDefault(go => go.activeInHierarchy && go.Matches(parts, name.StartsWith("/")));
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => live.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);

        bool Matches(string[] parts, bool fromRoot)
        {
            Transform t = transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.gameObject.name != parts[i]) return false;
            return !fromRoot || t == null;
        }

        internal GameObject Copy(Transform parent, string copyName)
        {
            GameObject copy = new GameObject(copyName) { tag = tag, layer = layer, activeSelf = activeSelf };
            copy.transform.parent = parent;
            foreach (Component component in components.Skip(1))
                copy.components.Add(component.CopyTo(copy));
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Copy(copy.transform, child.gameObject.name);
            return copy;
        }

        internal void Remove()
        {
            live.Remove(this);
            transform.parent = null;
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal virtual Component CopyTo(GameObject copy)
        {
            Component component = (Component)MemberwiseClone();
            component.gameObject = copy;
            component.name = copy.name;
            return component;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// This is a plain field here, so moving a parent does not move its children, unlike
        /// Unity's hierarchy.
        /// </summary>
        public Vector3 position;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
                if ((t = t?.children.FirstOrDefault(c => c.gameObject.name == part)) == null) return null;
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;

        internal override Component CopyTo(GameObject copy)
        {
            Behaviour behaviour = (Behaviour)base.CopyTo(copy);
            behaviour.awoken = behaviour.started = false;
            if (behaviour is Button button) button.onClick = new Events.UnityEvent();
            return behaviour;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Host.coroutines.RemoveAll(c => c.routine == routine); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class SerializeField : Attribute { }

    /// <summary>
    /// The host's part: the frame loop, the pointer and scene loading.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 1 / 60f;
        internal static List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static PointerEventData pointer;

        public static void Start(int width, int height)
        {
            foreach (GameObject go in GameObject.live.ToArray()) go.Remove();
            coroutines.Clear();
            Screen.width = width;
            Screen.height = height;
            Time.timeScale = 1;
            Time.time = Time.unscaledTime = 0;
        }

        public static void Step()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += FrameTime;
            SceneManager.LoadPending();
            var waiting = coroutines.ToArray();
            // Objects made by a Start are awoken and started in the same frame.
            for (Behaviour[] fresh; (fresh = Each().Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy).ToArray()).Length > 0;)
            {
                // Awake waits until a Behaviour is enabled here; Unity calls Awake on disabled
                // components of active objects too.
                foreach (Behaviour b in fresh.Where(b => !b.awoken && b.gameObject.activeInHierarchy)) { b.awoken = true; Call(b, "Awake"); }
                foreach (Behaviour b in fresh)
                    if (b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            }
            foreach (Behaviour b in Each().ToArray())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var c in waiting)
                if (coroutines.Remove(c) && c.owner.gameObject.activeInHierarchy)
                {
                    if (Time.time < c.resumeAt) coroutines.Add(c);
                    else Resume(c.owner, c.routine);
                }
        }

        static IEnumerable<Behaviour> Each() => GameObject.live.ToArray().SelectMany(go => go.components.OfType<Behaviour>());

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0));
        }

        internal static void Call(object target, string method, object value = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        public static void Press(GameObject target, Vector2 position)
        {
            pointer = new PointerEventData { position = position };
            Input.mousePosition = position;
            foreach (IPointerDownHandler h in target.components.OfType<IPointerDownHandler>().ToArray()) h.OnPointerDown(pointer);
        }

        public static void Move(Vector2 position)
        {
            Input.mousePosition = position;
            if (pointer != null) pointer.position = position;
        }

        public static void Release(GameObject target)
        {
            foreach (IPointerUpHandler h in target.components.OfType<IPointerUpHandler>().ToArray()) h.OnPointerUp(pointer);
        }

        public static void Click(GameObject target)
        {
            Press(target, Input.mousePosition);
            Release(target);
            foreach (IPointerClickHandler h in target.components.OfType<IPointerClickHandler>().ToArray()) h.OnPointerClick(pointer);
        }
    }

    public static class Time
    {
        public static float time, deltaTime, unscaledTime, timeScale = 1;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public enum RuntimePlatform { LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer here, whatever the machine, unlike Unity.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// This is computed as for an unrotated orthographic camera; Unity also handles rotation
        /// and perspective.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
        }
    }

    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;
        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }
        /// <summary>
        /// Values reach the file only through Save; Unity also writes them when the application
        /// quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// A missing folder throws here; Unity returns an empty array.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : TextAsset, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new T { name = Path.GetFileNameWithoutExtension(f), text = File.ReadAllText(f) }).ToArray();
        }
    }

    public class LineRenderer : Component
    {
        List<Vector3> points = new List<Vector3>();

        public int positionCount
        {
            get { return points.Count; }
            set { points = points.Concat(new Vector3[Math.Max(0, value - points.Count)]).Take(value).ToList(); }
        }

        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) => points[index];
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("PlayOneShot " + clip.name); }
    }

    public class Collider2D : Behaviour { }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        internal List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        float playedTime = -1;
        public AnimationClip clip;
        public bool isPlaying => playedTime >= 0;

        public void AddClip(AnimationClip clip, string newName) { clip.name = newName; clips[newName] = clip; }
        public AnimationClip GetClip(string name) => clips.GetValueOrDefault(name);
        public void Play() { playedTime = 0; }
        public void Stop() { playedTime = -1; }

        void Update()
        {
            if (!isPlaying) return;
            float from = playedTime;
            playedTime += Time.deltaTime;
            foreach (AnimationEvent evt in clip.events)
                if (evt.time >= from && evt.time < playedTime) gameObject.SendMessage(evt.functionName);
            if (playedTime >= clip.length) Stop();
        }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Only Player is known here, as layer 8; Unity reads the project's layer names.
        /// </summary>
        public static int NameToLayer(string layerName) => layerName == "Player" ? 8 : -1;
        /// <summary>
        /// An unknown name adds 1 &lt;&lt; -1 here; Unity leaves it out of the mask.
        /// </summary>
        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
    }
}
