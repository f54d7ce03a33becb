// Stand-in for the Unity engine (UnityEngine), written for this project: base objects, components, behaviours.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        string ownName = "";

        public string name
        {
            get { var c = this as Component; return c != null && (object)c.go != null ? c.go.name : ownName; }
            set { var c = this as Component; if (c != null && (object)c.go != null) c.go.name = value; else ownName = value; }
        }

        public int GetInstanceID() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other)
        {
            var o = other as Object;
            if (o != null) return this == o;
            return other == null && destroyed;
        }
        public override int GetHashCode() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj, float t = 0f) { Engine.ScheduleDestroy(obj, t); }
        /// <summary>
        /// Does nothing in this stub, whereas Unity keeps the object alive when a new scene is
        /// loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }

    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return (object)go == null ? null : go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public bool CompareTag(string tag) { return go.CompareTag(tag); }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool live; // OnEnable has run and OnDisable has not

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if ((object)go == null) return;
                if (value) Wake(); else Sleep();
            }
        }

        // The object is (or became) active in the hierarchy: Awake once, then OnEnable if enabled.
        internal void Wake()
        {
            if (destroyed || (object)go == null || !go.activeInHierarchy) return;
            var m = this as MonoBehaviour;
            if (m != null && !m.awoken)
            {
                m.awoken = true;
                m.Send("Awake");
                if (destroyed || !go.activeInHierarchy) return;
            }
            if (isEnabled && !live) { live = true; OnLive(true); }
        }
        internal void Sleep() { if (live) { live = false; OnLive(false); } }
        internal virtual void OnLive(bool on) { }
        internal virtual void EngineUpdate() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void OnLive(bool on) { Send(on ? "OnEnable" : "OnDisable"); }
        internal object Send(string message)
        {
            var m = Engine.FindMethod(GetType(), message);
            return m == null ? null : Engine.Call(this, m);
        }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!go.activeInHierarchy) return Engine.StartCoroutine(this, null);
            return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, m));
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int waitFrame;
        internal double waitUntil = double.NegativeInfinity;
        internal Coroutine() { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }
}
