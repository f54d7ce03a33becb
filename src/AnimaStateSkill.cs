using UnityEngine;

public class AnimaStateSkill : AnimaStateBase
{
    public override void Begin(AnimaController animaCtrl)
    {
        base.Begin(animaCtrl);

        if (_animaCtrl.Animation.GetClip(_animaCtrl.TempSkillAnimName) != null)
        {
            // Play is used here instead of CrossFade, so the skill clip cuts in at once.
            _animaCtrl.Animation.Play(_animaCtrl.TempSkillAnimName);
        }
    }

    public override void Update()
    {
        base.Update();

        // A missing skill clip leaves nothing playing, so the state exits on the next frame.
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
