/*
 * Idle state: cross-fades to the Idle clip over 0.1 seconds when the clip is present and never
 * leaves on its own; one-shot states come here when the controller has no Character.
 */
using UnityEngine;

public class AnimaStateIdle : AnimaStateBase
{
    public override void Begin(AnimaController animaCtrl)
    {
        base.Begin(animaCtrl);

        if (_animaCtrl.Animation.GetClip("Idle") != null)
        {
            _animaCtrl.Animation.CrossFade("Idle", 0.1f);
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
