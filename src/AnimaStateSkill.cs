/*
 * Skill state: switches straight to the clip named in the controller's TempSkillAnimName, with no
 * cross-fade. When nothing is playing, it returns to Move if a Character is set and to Idle
 * otherwise.
 */
using UnityEngine;

public class AnimaStateSkill : AnimaStateBase
{
    public override void Begin(AnimaController animaCtrl)
    {
        base.Begin(animaCtrl);

        // PlaySkill sets this name just before this state begins.
        if (_animaCtrl.Animation.GetClip(_animaCtrl.TempSkillAnimName) != null)
        {
            _animaCtrl.Animation.Play(_animaCtrl.TempSkillAnimName);
        }
        else
        {
            // A missing skill clip stops the clip still playing, so the state exits on the next frame.
            _animaCtrl.Animation.Stop();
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
