// Stand-in for NGUI's UIPlayTween: plays the tweens of a target object when its object is tapped.
using UnityEngine;

/// <summary>On a tap (OnClick, while enabled) plays the tweener of <see cref="tweenTarget"/>, or of
/// its own object when that is null.</summary>
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;

    public void OnClick() { if (enabled) Play(true); }

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        UITweener tw = go.GetComponent<UITweener>();
        if (tw != null) tw.Play(forward);
    }
}
