// Stand-in for NGUI's TweenPosition: tweens the object's local position.
using UnityEngine;

/// <summary>Tweens transform.localPosition from <see cref="from"/> to <see cref="to"/>.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor) { transform.localPosition = Lerp(from, to, factor); }
}
