/*
 * Checks the animation controller of a character model. Changing state plays that state's clip and
 * any sound set for the state, and re-entering the current state does not play the sound again.
 * After about a second of engine time a finished clip hands over to the next state: jump and skill
 * go to move, and appear goes to idle. The last test runs the intro animation, checks its sound,
 * and times the switch to its second clip.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AnimationTests
{
    [Fact]
    public void StatesCrossfadeTheirClipsAndGoOnWhenTheClipEnds()
    {
        TestEnv.Fresh();
        Program.BuildScene();
        AnimaController ctrl = RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel.GetComponent<AnimaController>();
        Animation anim = ctrl.Animation;
        // The jump's voice (sound art is missing here).
        ctrl.CharacterAudioFromAnimas.Add(new CharacterAudioFromAnima { AnimaStateType = AnimaStateType.AnimaStateJump, AudioClip = AudioClip.Create("JumpVoice", 1, 1, 44100, false) });
        ctrl.ChangeState(AnimaStateType.AnimaStateJump);
        Assert.True(anim.IsPlaying("Jump"));
        // Sounds are recorded in AudioSource.History by clip name, so the jump state's voice shows
        // up as JumpVoice.
        Assert.Equal(new[] { "JumpVoice" }, AudioSource.History);

        // The controller is already in the jump state, so entering it again must not replay the
        // voice, and History keeps its single entry.
        ctrl.ChangeState(AnimaStateType.AnimaStateJump);
        Assert.Single(AudioSource.History);

        // 1.1 seconds lets the jump clip end, after which the controller should be in the move
        // state and playing Escape.
        Engine.Run(1.1f);
        Assert.Equal(AnimaStateType.AnimaStateMove, ctrl.CurAnimaState.AnimaStateType);
        Assert.True(anim.IsPlaying("Escape"));

        bool ended = false;
        // The end callback records whether CurAnimaState is already null when it fires, so ended
        // is true only if PlaySkill ends the current state before it sets the skill state.
        ctrl.CurAnimaState.SetEndCallback(() => ended = ctrl.CurAnimaState == null);
        ctrl.PlaySkill("Attack");
        Assert.True(ended);
        Assert.True(anim.IsPlaying("Attack"));
        // Once the skill clip has run out, the controller returns to the move state, just as it
        // does after a jump.
        Engine.Run(1.1f);
        Assert.Equal(AnimaStateType.AnimaStateMove, ctrl.CurAnimaState.AnimaStateType);
    }

    [Fact]
    public void ABareModelGoesBackToIdle()
    {
        TestEnv.Fresh();
        // No scene is built here, only a GameObject with an Animation and a BoxCollider plus the
        // controller, so the fallback to idle is tested without other scene logic.
        AnimaController ctrl = new GameObject("Hero", typeof(Animation), typeof(BoxCollider)).AddComponent<AnimaController>();
        // An empty list gives this bare model no state sounds.
        ctrl.CharacterAudioFromAnimas = new List<CharacterAudioFromAnima>();
        Animation anim = ctrl.GetComponent<Animation>();
        ctrl.ChangeState(AnimaStateType.AnimaStateAppear);
        Assert.True(anim.IsPlaying("Appear"));
        Engine.Run(1.1f);
        Assert.Equal(AnimaStateType.AnimaStateIdle, ctrl.CurAnimaState.AnimaStateType);
        Assert.True(anim.IsPlaying("Idle"));
    }

    [Fact]
    public void IntroPlaysWithItsSoundThenIdle()
    {
        TestEnv.Fresh();
        Program.BuildScene();
        IniAnimLogic logic = InitPanelLogic.m_pIns.GetComponent<IniAnimLogic>();

        logic.Invoke_Tiger();
        Assert.True(logic.TigerAnim.IsPlaying("InitTigerAnim"));
        Assert.Equal("Tiger", AudioSource.History.Last());
        // 0.9 seconds is too early for the second intro clip, and a further 0.2 seconds (1.1 in
        // all) is enough, so the switch falls between those two times.
        Engine.Run(0.9f);
        Assert.False(logic.TigerAnim.IsPlaying("InitTigerAnim1"));
        Engine.Run(0.2f);
        Assert.True(logic.TigerAnim.IsPlaying("InitTigerAnim1"));
    }
}
