/*
 * Die state: cross-fades to the Die clip over 0.1 seconds when the clip is present and has no exit
 * of its own, so it lasts until ChangeState is called from outside.
 */
using UnityEngine;

public class AnimaStateDie : AnimaStateBase
{
    public override void Begin(AnimaController animaCtrl)
    {
        base.Begin(animaCtrl);

        if (_animaCtrl.Animation.GetClip("Die") != null)
        {
            _animaCtrl.Animation.CrossFade("Die", 0.1f);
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
