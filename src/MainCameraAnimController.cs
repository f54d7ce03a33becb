/*
 * Drives the main camera's animation and the hand-off from its intro animation to real play. Awake
 * sets the static m_pIns so other code can call PlayAnim. Animation events call the AnimCallBack_
 * methods, which stop the animation, hand StartGameTruly to the upgrade tutorial as a callback,
 * and enable or disable the start-floor collider. StartGameTruly either opens the current level's
 * story dialog or goes on to RealyStartGame.
 */
using System;
using UnityEngine;

public class MainCameraAnimController : MonoBehaviour
{
    public static MainCameraAnimController m_pIns = null;
    private Collider startFloor;

    /// <summary>
    /// Found by the startFloor tag on first use and cached; if no object has that tag, FindWithTag
    /// gives null and GetComponent throws.
    /// </summary>
    public Collider StartFloor
    {
        get
        {
            if (null == startFloor)
            {
                startFloor = GameObject.FindWithTag("startFloor").GetComponent<Collider>();
            }
            return startFloor;
        }
    }

    void Awake()
    {
        m_pIns = this;
    }

    void restoreCommon()
    {
        StartFloor.enabled = true;
    }

    void restoreFly()
    {
        StartFloor.enabled = false;
    }

    public void PlayAnim(String anim)
    {
        // Trims carriage returns and line feeds from both ends, so a name read with a trailing
        // line break still matches its clip.
        animation.Play(anim.Trim('\r', '\n'));
    }

    public void AnimCallBack_GameTrulyStart()
    {
        commonLogic();
        restoreCommon();
    }

    public void AnimCallBack_GameTrulyStartAfterFly()
    {
        commonLogic();

        if (RoleRunLogic.m_pIns.IBPaperPlane)
        {
            restoreFly();
        }
    }

    public void AnimCallBack_PlayPaperPlaneTakeOffEffect()
    {
        GameObject paperPlaneTakeOffEffect = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.EFFECT_PAPERPLANE_TAKEOFF, false);
        // The effect is placed at an offset from the role's animation-event object, then
        // unparented so it keeps that world position and does not follow the role.
        paperPlaneTakeOffEffect.transform.parent = RoleLogic.m_pIns.m_CurrentAnimEvent.transform;
        paperPlaneTakeOffEffect.transform.localPosition = new Vector3(0.27f, 0f, 0.95f);
        paperPlaneTakeOffEffect.transform.parent = null;

    }

    private void commonLogic()
    {
        Singleton<UpgradeTutorial>.Instance.CameraAnimTutorial(StartGameTruly);
        animation.Stop();
    }

    public void StartGameTruly()
    {
        if (!Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            // With level 3 current, ContainStory is asked about 2 while IsLevelPlayed and
            // GetCurLevelStory get 3; this path returns without calling RealyStartGame.
            if (Singleton<LevelTargetManager>.Instance.IsInLevelModel
           && Singleton<LevelStoryManager>.Instance.ContainStory(Singleton<LevelRoadConfigManager>.Instance.CurLevelId - 1)
            && !Singleton<LevelStoryManager>.Instance.IsLevelPlayed(Singleton<LevelRoadConfigManager>.Instance.CurLevelId))
            {
                Singleton<LevelStoryManager>.Instance.GetCurLevelStory(Singleton<LevelRoadConfigManager>.Instance.CurLevelId).StoryDialogLogic(0);
                return;
            }
        }
        RealyStartGame();        
    }

    public void RealyStartGame()
    {
        GameUIController.m_pIns.RealStartGame();
        // Outside the tutorial the pause button is also shown.
        CameraFocus.GameStartTruly = true;

        if (!Singleton<TutorialControl>.Instance.IsTutorialEnable)
            MainPanelLogic.m_pIns.ShowPauseBtn();
    }
}
