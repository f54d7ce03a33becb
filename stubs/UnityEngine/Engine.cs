// Stand-in for the Unity engine (UnityEngine), written for this project: the frame driver (Engine) and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        /// <summary>
        /// Set to the step passed to Engine.Frame, not measured from real time as in Unity.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)now; } }
        public static int frameCount { get; internal set; }
    }

    // Plays Unity's part: runs frames, keeps the live objects, invokes, coroutines and delayed destroys.
    public static class Engine
    {
        const double Eps = 1e-4;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static bool inFrame;

        sealed class Invocation { public MonoBehaviour target; public string method; public double due; }

        public static IEnumerable<GameObject> AllObjects { get { return objects.Where(o => !o.destroyed).ToArray(); } }

        public static void Frame(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt;
            Time.now += Time.deltaTime;
            inFrame = true;
            try
            {
                foreach (var b in Behaviours())
                {
                    var m = b as MonoBehaviour;
                    if (m == null || m.started || !m.live || m.destroyed) continue;
                    m.started = true;
                    var routine = m.Send("Start") as IEnumerator;
                    if (routine != null && m.live) StartCoroutine(m, routine);
                }
                var snap = Behaviours();
                foreach (var b in snap) { var m = b as MonoBehaviour; if (m != null && m.started && m.live && !m.destroyed) m.Send("Update"); }
                foreach (var b in snap) if (!(b is MonoBehaviour) && b.live && !b.destroyed) b.EngineUpdate();
                RunInvokes();
                RunCoroutines();
                Render();
                RunDestroys();
            }
            finally { inFrame = false; }
        }

        public static void Run(float seconds, float dt = 1f / 30f)
        {
            int n = (int)Math.Ceiling(seconds / dt - 1e-6);
            for (int i = 0; i < n; i++) Frame(dt);
        }

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) if ((object)go.transform.parentValue == null) DestroyNow(go);
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
            inFrame = false;
            Time.now = 0; Time.deltaTime = 0f; Time.frameCount = 0;
            PlayerPrefs.DeleteAll();
            RenderSettings.fog = false;
            Application.Reset();
            Physics.Reset();
            AudioSource.History.Clear();
            Resources.Reset();
        }

        static List<Behaviour> Behaviours()
        {
            var list = new List<Behaviour>();
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (var c in go.components) { var b = c as Behaviour; if (b != null) list.Add(b); }
            return list;
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        // Brings the behaviours of go and its children in line with their activeInHierarchy.
        internal static void Sync(GameObject go)
        {
            if (go.destroyed) return;
            bool now = go.activeInHierarchy;
            if (now != go.notified)
            {
                go.notified = now;
                foreach (var c in go.components.ToArray())
                {
                    var b = c as Behaviour;
                    if (b == null) continue;
                    if (now) b.Wake(); else b.Sleep();
                }
                if (!now) StopCoroutines(co => ReferenceEquals(co.owner.go, go));
            }
            foreach (var child in go.transform.children.ToArray()) Sync(child.go);
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }
        internal static object Call(MonoBehaviour target, MethodInfo m)
        {
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour target, string method, float time)
        {
            if (FindMethod(target.GetType(), method) == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            invokes.Add(new Invocation { target = target, method = method, due = Time.now + time });
        }
        internal static void CancelInvokes(MonoBehaviour target) { invokes.RemoveAll(i => ReferenceEquals(i.target, target)); }

        static void RunInvokes()
        {
            invokes.RemoveAll(i => i.target.destroyed);
            foreach (var i in invokes.Where(i => i.due <= Time.now + Eps).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Remove(i) || i.target.destroyed) continue;
                Call(i.target, FindMethod(i.target.GetType(), i.method));
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if ((object)owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            if (routine == null) return null;
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (var co in coroutines.Where(c => which(c)).ToList()) { co.done = true; coroutines.Remove(co); }
        }
        // Runs the routine to its next yield: WaitForSeconds, or null for the next frame.
        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more || co.done)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            co.waitUntil = double.NegativeInfinity; co.waitFrame = Time.frameCount + 1;
            // Only WaitForSeconds waits for time; any other yielded value waits one frame, unlike
            // Unity, where a yielded coroutine or WaitForEndOfFrame waits for that event.
            var wait = co.routine.Current as WaitForSeconds;
            if (wait != null) co.waitUntil = Time.now + wait.seconds;
        }
        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed) { co.done = true; coroutines.Remove(co); continue; }
                bool ready = !double.IsNegativeInfinity(co.waitUntil) ? Time.now + Eps >= co.waitUntil
                    : Time.frameCount >= co.waitFrame;
                if (ready) Step(co);
            }
        }

        // ---- rendering ----
        static void Render()
        {
            // Nothing is drawn: cameras only pass OnPreRender then OnPostRender to their own
            // scripts, ordered by id, where Unity orders cameras by depth and renders between the
            // two messages.
            foreach (var cam in Behaviours().OfType<Camera>().Where(c => c.live).OrderBy(c => c.id).ToList())
            {
                if (!cam.live || cam.destroyed) continue;
                var scripts = cam.go.components.OfType<MonoBehaviour>().ToArray();
                foreach (var m in scripts) if (m.live && !m.destroyed) m.Send("OnPreRender");
                foreach (var m in scripts) if (m.live && !m.destroyed) m.Send("OnPostRender");
            }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            // Unity always delays Destroy until after the current Update loop and before
            // rendering; here a zero delay outside a frame destroys at once, and anything queued
            // inside a frame waits for RunDestroys, which runs after Render.
            if (t <= 0f && !inFrame) DestroyNow(obj);
            else destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + Math.Max(t, 0f)));
        }
        static void RunDestroys()
        {
            foreach (var d in destroys.Where(d => d.Value <= Time.now + Eps).ToList()) { destroys.Remove(d); DestroyNow(d.Key); }
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go != null) { DestroyGameObject(go); return; }
            if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead."); return; }
            var c = obj as Component;
            if (c == null) { obj.destroyed = true; return; }
            var b = c as Behaviour;
            if (b != null) b.Sleep();
            var m = c as MonoBehaviour;
            if (m != null)
            {
                if (m.awoken) m.Send("OnDestroy");
                StopCoroutines(co => ReferenceEquals(co.owner, m));
                CancelInvokes(m);
            }
            c.destroyed = true;
            if ((object)c.go != null) c.go.components.Remove(c);
        }
        static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var c in go.components.ToArray()) { var b = c as Behaviour; if (b != null) b.Sleep(); }
            foreach (var child in go.transform.children.ToArray()) DestroyGameObject(child.go);
            foreach (var c in go.components.ToArray()) { var m = c as MonoBehaviour; if (m != null && m.awoken && !m.destroyed) m.Send("OnDestroy"); }
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
            go.notified = false;
            var p = go.transform.parentValue;
            if ((object)p != null) p.children.Remove(go.transform);
            objects.Remove(go);
            StopCoroutines(co => ReferenceEquals(co.owner.go, go));
            invokes.RemoveAll(i => ReferenceEquals(i.target.go, go));
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            // Every Instantiate takes a loaded prefab.
            var srcGo = (GameObject)original;
            // Unity's Instantiate copies any object, including scene objects and components; here
            // only a GameObject carrying a prefab is rebuilt from that prefab.
            GameObject result = srcGo.prefab.Build(srcGo.name + "(Clone)");
            result.transform.localPosition = position ?? srcGo.transform.position;
            result.transform.localRotation = rotation ?? srcGo.transform.rotation;
            result.suspended = false;
            Sync(result);
            return result;
        }

        // Fields Unity would serialize: public or [SerializeField], not static/readonly/[NonSerialized],
        // declared on the type and its base classes outside the engine.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly && !IsNonSerialized(f) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        yield return f;
        }
#pragma warning disable SYSLIB0050
        static bool IsNonSerialized(FieldInfo f) { return f.IsNotSerialized; }
#pragma warning restore SYSLIB0050
    }
}
