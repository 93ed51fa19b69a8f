// Stand-in for Unity (not Unity itself): the object model of UnityEngine, plain data plus what the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }
        internal virtual bool alive => !destroyed;
        public static implicit operator bool(Object exists) => exists is not null && exists.alive;
        public static bool operator ==(Object x, Object y) { bool xn = !x, yn = !y; return xn || yn ? xn && yn : ReferenceEquals(x, y); }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, null, true, position, rotation);
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var t = (target as GameObject ?? (target as Component).gameObject).transform;
            while (t.parent is not null) t = t.parent;
            t.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, asset, keep;
        public string tag { get; set; } = "Untagged";
        public GameObject() : this("New Game Object") { }
        /// <summary>
        /// Every object here starts with a RectTransform; a new GameObject in Unity gets a plain
        /// Transform.
        /// </summary>
        public GameObject(string name) { this.name = name; Attach(new RectTransform()); Engine.Register(this); }
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && !asset && activeSelfValue && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate();
        }
        public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (c is MonoBehaviour m && activeInHierarchy) Engine.Awaken(m);
            return c;
        }
        internal void Attach(Component c) { c.owner = this; components.Add(c); }
        public bool CompareTag(string tag) => this.tag == tag;
        public void SendMessage(string methodName) { foreach (var m in GetComponents<MonoBehaviour>()) Engine.Send(m, methodName); }
        /// <summary>
        /// Matches whole names only; Unity's Find also reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        internal override bool alive => !destroyed && owner is not null && !owner.destroyed;
        public T GetComponent<T>() => owner.GetComponent<T>();
        public bool CompareTag(string tag) => owner.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            // Disabling sends nothing here, where Unity would call OnDisable.
            set { if (on == value) return; on = value; if (value && this is MonoBehaviour m && m.awoken && owner.activeInHierarchy) Engine.Send(m, "OnEnable"); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// This is a plain stored value: moving a parent does not move its children here, unlike
        /// Unity's world position.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; } = new Vector2(1, 1);
    }

    public class Collider : Component { public bool isTrigger { get; set; } }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
    }

    public class Camera : Behaviour { }
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        public string state { get; private set; }
        /// <summary>
        /// Only records the name in state, a property Unity's Animator lacks; nothing is animated.
        /// </summary>
        public void Play(string stateName) => state = stateName;
    }
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Empty here; in Unity these start and stop the clip.
        /// </summary>
        public void Play() { }
        public void Stop() { }
    }
    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { this.name = name; }
    }
    public class Texture : Object { }
    /// <summary>
    /// The size is ignored here, while Unity creates a texture of that width and height.
    /// </summary>
    public class Texture2D : Texture { public Texture2D(int width, int height) { } }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction { internal bool done; }

    public sealed class HideInInspector : Attribute { }
    public abstract class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class ExecuteInEditMode : Attribute { }
}

namespace AOT
{
    public sealed class MonoPInvokeCallbackAttribute : System.Attribute { public MonoPInvokeCallbackAttribute(System.Type type) { } }
}
