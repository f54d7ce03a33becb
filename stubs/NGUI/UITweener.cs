// Stand-in for NGUI's UITweener: the base of the tweens that run over frames and report when done.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Moves <see cref="tweenFactor"/> from 0 to 1 (or back) over <see cref="duration"/> seconds,
/// one step per Update; at the end applies the end value, disables itself
/// and runs <see cref="onFinished"/>.</summary>
public abstract class UITweener : MonoBehaviour
{
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public float duration = 1f;
    public float tweenFactor;

    float direction = 1f;

    /// <summary>Back to the start of the current direction, applying the start value.</summary>
    public void ResetToBeginning()
    {
        tweenFactor = direction > 0f ? 0f : 1f;
        OnUpdate(tweenFactor);
    }

    public void PlayForward() { Play(true); }

    /// <summary>Enables the tweener and plays it toward 1 (forward) or 0.</summary>
    public void Play(bool forward)
    {
        direction = forward ? 1f : -1f;
        enabled = true;
    }

    public void Update()
    {
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        tweenFactor = System.Math.Clamp(tweenFactor + direction * step, 0f, 1f);
        bool done = direction > 0f ? tweenFactor >= 1f : tweenFactor <= 0f;
        OnUpdate(tweenFactor);
        if (!done) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    /// <summary>Applies the value at <paramref name="factor"/> (0 = from, 1 = to).</summary>
    protected abstract void OnUpdate(float factor);

    protected static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}
