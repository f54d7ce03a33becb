// Stand-in for the Unity engine (UnityEngine), written for this project: animation, audio, camera, physics components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        public AnimationClip() { }
        public float length { get; set; }
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    // A function sent to the animated object when the playing clip passes time.
    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
    }

    public sealed class AnimationState
    {
        internal int playFrame;
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }
        public string name { get; set; }
        public AnimationClip clip { get; private set; }
        public float length { get { return clip.length; } }
        public float time { get; set; }
        public bool enabled { get; set; }
    }

    public sealed class Animation : Behaviour
    {
        // Every clip started, as "object: clip", in order: the record the start program prints.
        public static readonly List<string> History = new List<string>();
        readonly List<AnimationState> states = new List<AnimationState>();
        AnimationClip defaultClip;

        public AnimationClip clip
        {
            // With no default clip and no states, Unity returns null; this stub makes and adds a
            // one-second clip named after the object.
            get { return defaultClip ?? (states.Count > 0 ? states[0].clip : (defaultClip = AddClip(name, 1f))); }
            set { defaultClip = value; }
        }
        // Missing art: a clip the animation does not hold is a blank one of one second.
        public AnimationState this[string name]
        {
            // Unity's indexer gives null for a name the animation does not hold; this stub adds a
            // blank clip under that name instead and returns its state.
            get
            {
                var s = states.Find(x => x.name == name);
                if (s == null) { AddClip(name, 1f); s = states[states.Count - 1]; }
                return s;
            }
        }
        public AnimationClip GetClip(string name) { return this[name].clip; }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) { Debug.LogError("AddClip: the animation clip is null"); return; }
            states.RemoveAll(x => x.name == newName);
            states.Add(new AnimationState(clip, newName));
        }
        public AnimationClip AddClip(string name, float length)
        {
            var c = new AnimationClip { name = name, length = length };
            AddClip(c, name);
            return c;
        }

        public bool Play()
        {
            var c = clip;
            if (c == null) return false;
            var s = states.Find(x => ReferenceEquals(x.clip, c));
            if (s == null) { AddClip(c, c.name); s = states[states.Count - 1]; }
            return Begin(s);
        }
        public bool Play(string animation) { return Begin(this[animation]); }
        /// <summary>
        /// The fade length is ignored: the state starts at once and the others stop, unlike Unity,
        /// which blends the clips over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); }
        public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0f; } }
        public bool IsPlaying(string name) { var s = states.Find(x => x.name == name); return s != null && s.enabled; }
        public bool isPlaying { get { return states.Exists(s => s.enabled); } }

        // Play stops the other states; a state already playing is not rewound (as Unity does).
        bool Begin(AnimationState s)
        {
            foreach (var o in states) if (!ReferenceEquals(o, s)) { o.enabled = false; o.time = 0f; }
            if (!s.enabled) { s.enabled = true; s.time = 0f; s.playFrame = Time.frameCount; History.Add(name + ": " + s.name); }
            return true;
        }

        internal override void EngineUpdate()
        {
            foreach (var s in states.ToArray())
            {
                if (!s.enabled || s.playFrame == Time.frameCount) continue;
                float from = s.time;
                s.time += Time.deltaTime;
                bool ends = s.time >= s.length - 1e-5f;
                foreach (var e in s.clip.events.ToArray())
                    if (e.time >= from && (e.time < s.time || ends)) go.SendMessage(e.functionName);
                if (ends) { s.enabled = false; s.time = 0f; }
            }
        }
    }

    public sealed class AudioClip : Object
    {
        AudioClip() { }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // Only the name is kept; lengthSamples, channels, frequency and stream are ignored,
            // unlike Unity, where the clip carries its samples, channels and frequency.
            return new AudioClip { name = name };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        // Every clip played (PlayOneShot), in order: the record tests and the start program read.
        public static readonly List<string> History = new List<string>();

        bool CanPlay()
        {
            if (live) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null || !CanPlay()) return;
            History.Add(clip.name);
        }
    }

    public sealed class Camera : Behaviour
    {
        float? aspectValue;
        /// <summary>
        /// Until set, aspect is a fixed 1.5, unlike Unity, which takes it from the screen or target
        /// size.
        /// </summary>
        public float aspect { get { return aspectValue ?? 1.5f; } set { aspectValue = value; } }
        public float fieldOfView { get; set; } = 60f;
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.objects)
                {
                    if (go.destroyed || go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    var c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public sealed class BoxCollider : Collider
    {
    }

    public sealed class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public Vector3 velocity { get; set; }
        // Applied as an impulse: a kinematic body is not moved by forces.
        public void AddForce(Vector3 force) { if (!isKinematic) velocity += force; } // mass 1
    }

    public struct ContactPoint
    {
        public ContactPoint(Vector3 point) : this(point, Vector3.zero) { }
        public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
        public Vector3 point { get; private set; }
        public Vector3 normal { get; private set; }
    }

    public class Collision
    {
        public Collision(Collider other, params ContactPoint[] contacts)
        {
            collider = other;
            this.contacts = contacts ?? new ContactPoint[0];
        }
        public Collider collider { get; private set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
        public ContactPoint[] contacts { get; private set; }
    }

    public static class Physics
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static (int, int) Key(Collider a, Collider b) { int i = a.GetInstanceID(), j = b.GetInstanceID(); return i < j ? (i, j) : (j, i); }
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore) ignored.Add(Key(collider1, collider2)); else ignored.Remove(Key(collider1, collider2));
        }
        public static bool GetIgnoreCollision(Collider collider1, Collider collider2)
        {
            return collider1 != null && collider2 != null && ignored.Contains(Key(collider1, collider2));
        }
        internal static void Reset() { ignored.Clear(); }
    }
}
