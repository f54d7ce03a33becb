// Stand-in for the Unity engine (UnityEngine), written for this project: GameObject and Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool template, suspended, notified;
        internal Prefab prefab;
        internal bool activeSelfValue = true;
        readonly Transform transformValue;

        public GameObject(string name) : this(name, false, false) { notified = activeInHierarchy; }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        // template: a prefab asset (never in the scene); suspended: being built, inactive until released.
        internal GameObject(string name, bool template, bool suspended)
        {
            this.name = name;
            this.template = template;
            this.suspended = suspended;
            transformValue = (Transform)Attach(typeof(Transform));
            if (!template) Engine.Register(this);
        }

        public Transform transform { get { return transformValue; } }
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when a tag that is not
        /// defined is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelfValue || suspended || template || destroyed) return false;
                var p = transformValue.parentValue;
                return (object)p == null || p.go.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Engine.Sync(this);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        // Calls the method on every live script of the object.
        public void SendMessage(string methodName)
        {
            foreach (var c in components.ToArray()) { var m = c as MonoBehaviour; if (m != null && m.live && !m.destroyed) m.Send(methodName); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract
                || componentType == typeof(Transform))
            {
                Debug.LogError("AddComponent asking for invalid component type " + componentType);
                return null;
            }
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            var c = Attach(componentType);
            var b = c as Behaviour;
            if (b != null && activeInHierarchy) b.Wake();
            return c;
        }
        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components) { var t = c as T; if (t != null) return t; }
            return null;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (var go in Engine.objects) if (!go.destroyed && go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject Find(string name)
        {
            // Matches the object's own name only; Unity's Find also takes a path through the
            // hierarchy, such as a parent name, a slash and a child name.
            foreach (var go in Engine.objects) if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Transform : Component
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return (object)parentValue == null ? lp : parentValue.TransformPoint(lp); }
            set { lp = (object)parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return (object)parentValue == null ? lr : parentValue.rotation * lr; }
            set { lr = (object)parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return (object)parentValue == null ? ls : Vector3.Scale(parentValue.lossyScale, ls); }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 point)
        {
            var v = lp + lr * Vector3.Scale(ls, point);
            return (object)parentValue == null ? v : parentValue.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var v = (object)parentValue == null ? point : parentValue.InverseTransformPoint(point);
            v = Quaternion.Inverse(lr) * (v - lp);
            return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Transform parent { get { return parentValue; } set { SetParent(value, true); } }
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if ((object)parent != null && parent.destroyed) parent = null;
            if (ReferenceEquals(parent, parentValue)) return;
            for (var t = parent; (object)t != null; t = t.parentValue)
                if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make '" + name + "' a child of its own descendant."); return; }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            if ((object)parentValue != null) parentValue.children.Remove(this);
            parentValue = parent;
            if ((object)parent != null) parent.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                if ((object)parent != null) { var ps = parent.lossyScale; ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z)); }
                else ls = ws;
            }
            Engine.Sync(go);
        }
        internal void Link(Transform parent) { parentValue = parent; parent.children.Add(this); }
    }
}
