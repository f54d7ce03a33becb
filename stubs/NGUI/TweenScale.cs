// Stand-in for NGUI's TweenScale: tweens the object's local scale.
using UnityEngine;

/// <summary>Tweens transform.localScale from <see cref="from"/> to <see cref="to"/>.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = Lerp(from, to, factor); }
}
