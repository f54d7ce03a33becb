using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AnimationTests
{
    private static AnimaController model(out Animation anim)
    {
        TestEnv.Fresh();
        GameObject go = new GameObject("Hero", typeof(Animation), typeof(BoxCollider));
        anim = go.GetComponent<Animation>();
        anim.AddClip("Appear", 0.5f);
        anim.AddClip("Jump", 0.4f);
        anim.AddClip("Escape", 1f).wrapMode = WrapMode.Loop;
        anim.AddClip("Idle", 1f).wrapMode = WrapMode.Loop;
        anim.AddClip("Attack", 0.3f);
        AnimaController ctrl = go.AddComponent<AnimaController>();
        ctrl.CharacterAudioFromAnimas = new List<CharacterAudioFromAnima>
        {
            new CharacterAudioFromAnima { AnimaStateType = AnimaStateType.AnimaStateJump, AudioClip = AudioClip.Create("JumpVoice", 1, 1, 44100, false) },
        };
        return ctrl;
    }

    [Fact]
    public void J1_StatesCrossfadeTheirClipsAndGoOnWhenTheClipEnds()
    {
        Animation anim;
        AnimaController ctrl = model(out anim);
        ctrl.Init(new Character());
        ctrl.ChangeState(AnimaStateType.AnimaStateJump);
        Assert.True(anim.IsPlaying("Jump"));
        Assert.Equal(new[] { "JumpVoice" }, AudioSource.History);

        ctrl.ChangeState(AnimaStateType.AnimaStateJump);
        Assert.Single(AudioSource.History);

        Engine.Run(0.5f);
        Assert.Equal(AnimaStateType.AnimaStateMove, ctrl.CurAnimaState.AnimaStateType);
        Assert.True(anim.IsPlaying("Escape"));

        bool ended = false;
        ctrl.CurAnimaState.SetEndCallback(() => ended = ctrl.CurAnimaState == null);
        ctrl.PlaySkill("Attack");
        Assert.True(ended);
        Assert.True(anim.IsPlaying("Attack"));
        Engine.Run(0.4f);
        Assert.Equal(AnimaStateType.AnimaStateMove, ctrl.CurAnimaState.AnimaStateType);
    }

    [Fact]
    public void J1_ABareModelGoesBackToIdle()
    {
        Animation anim;
        AnimaController ctrl = model(out anim);
        ctrl.ChangeState(AnimaStateType.AnimaStateAppear);
        Assert.True(anim.IsPlaying("Appear"));
        Engine.Run(0.6f);
        Assert.Equal(AnimaStateType.AnimaStateIdle, ctrl.CurAnimaState.AnimaStateType);
        Assert.True(anim.IsPlaying("Idle"));
    }

    [Fact]
    public void J13_IntroPlaysWithItsSoundThenIdle()
    {
        TestEnv.Fresh();
        IniAnimLogic logic = new GameObject("Init").AddComponent<IniAnimLogic>();
        logic.TigerAnim = new GameObject("Tiger").AddComponent<Animation>();
        logic.TigerAnim.AddClip("InitTigerAnim", 1.2f);
        logic.TigerAnim.AddClip("InitTigerAnim1", 2f).wrapMode = WrapMode.Loop;

        logic.Invoke_Tiger();
        Assert.True(logic.TigerAnim.IsPlaying("InitTigerAnim"));
        Assert.Equal(new[] { "Tiger" }, AudioSource.History);
        Engine.Run(1f);
        Assert.False(logic.TigerAnim.IsPlaying("InitTigerAnim1"));
        Engine.Run(0.3f);
        Assert.True(logic.TigerAnim.IsPlaying("InitTigerAnim1"));
    }
}
