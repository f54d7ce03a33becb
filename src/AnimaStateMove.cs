/*
 * Move state: cross-fades to the clip named Escape over a longer 0.2 seconds if present and never
 * leaves by itself; one-shot states return here when a Character is set.
 */
using UnityEngine;

public class AnimaStateMove : AnimaStateBase
{
    public override void Begin(AnimaController animaCtrl)
    {
        base.Begin(animaCtrl);

        if (_animaCtrl.Animation.GetClip("Escape") != null)
        {
            _animaCtrl.Animation.CrossFade("Escape", 0.2f);
        }
    }

    public override void Update()
    {
        base.Update();
    }

    public override void End()
    {
        base.End();
    }
}
