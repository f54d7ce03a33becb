/*
 * Jump state: cross-fades to the Jump clip over 0.1 seconds if the model has one. Once no clip is
 * playing, it switches to Move when a Character is set and to Idle otherwise; without the clip, it
 * waits for whatever was already playing to stop.
 */
using UnityEngine;

public class AnimaStateJump : AnimaStateBase
{
    public override void Begin(AnimaController animaCtrl)
    {
        base.Begin(animaCtrl);

        if (_animaCtrl.Animation.GetClip("Jump") != null)
        {
            _animaCtrl.Animation.CrossFade("Jump", 0.1f);
        }
    }

    public override void Update()
    {
        base.Update();

        if (!_animaCtrl.IsPlaying())
        {
            if(_animaCtrl.Character != null)
            {
                _animaCtrl.ChangeState(AnimaStateType.AnimaStateMove);
            }
            else
            {
                _animaCtrl.ChangeState(AnimaStateType.AnimaStateIdle);
            }
        }
    }

    public override void End()
    {
        base.End();
    }
}
