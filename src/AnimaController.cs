/*
 * Runs one animation state machine per model. Init creates one state object for each of seven
 * state types and stores them by type. ChangeState ends the current state and begins the requested
 * one, and Unity's per-frame Update forwards to the current state, whose own Update can call
 * ChangeState again to leave. Every state's Begin calls back into PlayAudiosFromStateType, and a
 * skill passes its clip name through TempSkillAnimName before the switch. The Character reference
 * only decides whether a finished one-shot state goes to Move or to Idle.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AnimaController : MonoBehaviour
{
    public List<Transform> AttackPoints;
    /// <summary>
    /// Inspector-filled pairs of state type and sound; when a state begins, only the first pair
    /// matching its type is played.
    /// </summary>
    public List<CharacterAudioFromAnima> CharacterAudioFromAnimas;

    private Character _character;
    public Character Character
    {
        get { return _character; }
        set { _character = value; }
    }

    private Animation _animation;
    public Animation Animation
    {
        get { return _animation; }
    }

    private AnimaStateBase _curAnimaState;
    public AnimaStateBase CurAnimaState
    {
        get { return _curAnimaState; }
    }

    /// <summary>
    /// One shared instance per state type, reused on every switch, so a state keeps its fields,
    /// such as an end callback, between runs.
    /// </summary>
    private Dictionary<AnimaStateType, AnimaStateBase> _allAnimaStates;

    private BoxCollider _boxCollider;

    public void Init(Character character)
    {
        _character = character;
        _animation = GetComponent<Animation>();

        // Init builds a fresh dictionary each time it runs, so calling it again rebuilds every
        // state instead of throwing on duplicate keys.
        _allAnimaStates = new Dictionary<AnimaStateType, AnimaStateBase>();
        //跳跃动画
        AnimaStateBase animaState = new AnimaStateJump();
        AnimaStateType animaStateType = AnimaStateType.AnimaStateJump;
        _allAnimaStates.Add(animaStateType, animaState);
        animaState.Init(animaStateType);
        //移动动画
        animaState = new AnimaStateMove();
        animaStateType = AnimaStateType.AnimaStateMove;
        _allAnimaStates.Add(animaStateType, animaState);
        animaState.Init(animaStateType);
        //技能动画
        animaState = new AnimaStateSkill();
        animaStateType = AnimaStateType.AnimaStateSkill;
        _allAnimaStates.Add(animaStateType, animaState);
        animaState.Init(animaStateType);
        //死亡动画
        animaState = new AnimaStateDie();
        animaStateType = AnimaStateType.AnimaStateDie;
        _allAnimaStates.Add(animaStateType, animaState);
        animaState.Init(animaStateType);
        //出现动画
        animaState = new AnimaStateAppear();
        animaStateType = AnimaStateType.AnimaStateAppear;
        _allAnimaStates.Add(animaStateType, animaState);
        animaState.Init(animaStateType);
        //正常动画
        animaState = new AnimaStateIdle();
        animaStateType = AnimaStateType.AnimaStateIdle;
        _allAnimaStates.Add(animaStateType, animaState);
        animaState.Init(animaStateType);
        //受伤动画
        animaState = new AnimaStateHurt();
        animaStateType = AnimaStateType.AnimaStateHurt;
        _allAnimaStates.Add(animaStateType, animaState);
        animaState.Init(animaStateType);

        // Needs a BoxCollider on the same GameObject; every Init switches it on.
        _boxCollider = GetComponent<BoxCollider>();
        SetBoxColliderEnable(true);
    }

    public void ChangeState(AnimaStateType stateType)
    {
        // Lazily initialises once when Init never ran, so ChangeState works on bare models; those
        // then count as having no character.
        if (_allAnimaStates == null)
        {
            Init(null);
        }

        // Switching to the state already running does nothing, so Begin does not run again and its
        // clip does not restart.
        AnimaStateBase prevState = _curAnimaState;
        if (prevState != null && prevState.AnimaStateType == stateType)
        {
            return;
        }

        if (prevState != null)
        {
            // Cleared before End so that any end callback reading CurAnimaState sees no active
            // state.
            _curAnimaState = null;
            prevState.End();
        }

        // Only the types registered in Init are here; any other value throws KeyNotFoundException.
        _curAnimaState = _allAnimaStates[stateType];
        _curAnimaState.Begin(this);
    }

    void Update()
    {
        if (_curAnimaState != null)
        {
            _curAnimaState.Update();
        }
    }

    /// <summary>
    /// True while any clip on the Animation component is playing; the states that end on their own
    /// poll this to decide when to leave.
    /// </summary>
    public bool IsPlaying()
    {
        return _animation.isPlaying;
    }

    public string TempSkillAnimName;
    public void PlaySkill(string skillAnim)
    {
        // Stored before the switch because the skill state's Begin reads it. If the skill state is
        // already current, ChangeState returns early and the new name is not played.
        TempSkillAnimName = skillAnim;
        ChangeState(AnimaStateType.AnimaStateSkill);
    }

    public void SetBoxColliderEnable(bool enable)
    {
        _boxCollider.enabled = enable;
    }

    public void PlayAudiosFromStateType(AnimaStateType animaStateType)
    {
        foreach (CharacterAudioFromAnima c in CharacterAudioFromAnimas)
        {
            if (c.AnimaStateType == animaStateType)
            {
                SoundController.m_pIns.PlaySound(c.AudioClip);
                break;
            }
        }
    }
}

[Serializable]
public class CharacterAudioFromAnima
{
    public AnimaStateType AnimaStateType;
    public AudioClip AudioClip;
}
