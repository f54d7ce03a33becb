/*
 * Shows a warning panel that lets the player choose to continue or switch into the QinZi, Rank or
 * PK mode, and tears down whichever mode was active before. Show stores a callback that Invoke_Yes
 * runs after hiding the panel. Each mode button first calls resetGameMode, which keeps the shared
 * GameModeControl.LastGameMode in step with the singletons' mode flags. The button then opens that
 * mode's panels. Invoke_Rank can also route the player to registration or to endless mode, and it
 * loads the rank list from the server through getRankLstSuccess and getRankLstFail.
 */
using UnityEngine;

public class FullBoxWarningTip : MonoBehaviour
{
    /// <summary>
    /// Set by Show and run by Invoke_Yes; a later Show replaces it.
    /// </summary>
    System.Action yesCallBack;

    public void Show(System.Action _callback)
    {
        yesCallBack = _callback;

        gameObject.SetActive(true);
    }

    public void Invoke_Yes()
    {
        // The panel is hidden before the callback runs, so a callback that reopens this panel is
        // not undone by the hide.
        gameObject.SetActive(false);
        if (yesCallBack != null)
        {
            yesCallBack();
        }
    }

    /// <summary>
    /// Records the requested mode in LastGameMode and clears the state of the previous mode when it
    /// differs; when the two modes match, nothing is torn down.
    /// </summary>
    private void resetGameMode(GAME_MODE _mode)
    {
        Singleton<LevelTargetManager>.Instance.IsInLevelModel = false;
        Singleton<InitPanelData>.Instance.EnterLevel = false;

        // When no last mode has been recorded yet, it is inferred from the live mode flags,
        // checked in this order, and the first flag that is set wins.
        if (Singleton<GameModeControl>.Instance.LastGameMode == GAME_MODE.NONE)
        {
            if (QinZiLogic.m_pIns.IsInQinZiMode)
            {
                Singleton<GameModeControl>.Instance.LastGameMode = GAME_MODE.QINZI_MODE;
            }
            else if (PKRunningLogic.m_pIns.BeInPKModel)
            {
                Singleton<GameModeControl>.Instance.LastGameMode = GAME_MODE.PK_MODE;
            }
            else if (Singleton<PrixLogic>.Instance.IsInRankModel)
            {
                Singleton<GameModeControl>.Instance.LastGameMode = GAME_MODE.RANK_MODE;
            }
            else if (Singleton<LevelTargetManager>.Instance.IsInLevelModel)
            {
                Singleton<GameModeControl>.Instance.LastGameMode = GAME_MODE.LEVEL_MODE;
            }
            else if (Singleton<PrixLogic>.Instance.IsInEndlessModel)
            {
                Singleton<GameModeControl>.Instance.LastGameMode = GAME_MODE.ENDLESS_MODE;
            }
        }

        Debug.LogError(Singleton<GameModeControl>.Instance.LastGameMode + "\t\t" + _mode);

        // For example, if the last mode is PK_MODE and _mode is QINZI_MODE, BeInPKModel is cleared
        // and LastGameMode becomes QINZI_MODE.
        if (Singleton<GameModeControl>.Instance.LastGameMode != _mode)
        {
            if (Singleton<GameModeControl>.Instance.LastGameMode == GAME_MODE.QINZI_MODE)
            {
                QinZiLogic.m_pIns.IsInQinZiMode = false;
                QinZiPanelLogic.m_pIns.ShowQinZi(false);
            }
            else if (Singleton<GameModeControl>.Instance.LastGameMode == GAME_MODE.PK_MODE)
            {
                PKRunningLogic.m_pIns.BeInPKModel = false;
            }
            else if (Singleton<GameModeControl>.Instance.LastGameMode == GAME_MODE.RANK_MODE)
            {
                Singleton<PrixLogic>.Instance.GameFinish_Rank();
            }
            else if (Singleton<GameModeControl>.Instance.LastGameMode == GAME_MODE.LEVEL_MODE)
            {
                Singleton<LevelTargetManager>.Instance.IsInLevelModel = false;
            }
            else if (Singleton<GameModeControl>.Instance.LastGameMode == GAME_MODE.ENDLESS_MODE)
            {
                Singleton<PrixLogic>.Instance.IsInEndlessModel = false;
            }
            else
            {

            }

            Singleton<GameModeControl>.Instance.LastGameMode = _mode;
        }
    }

    //进入亲子模式
    public void Invoke_QinZi()
    {
        resetGameMode(GAME_MODE.QINZI_MODE);

        QinZiPanelLogic.m_pIns.Invoke_StartQinZi();

        gameObject.SetActive(false);
    }

    //进入大奖赛
    public void Invoke_Rank()
    {
        // With the server tick unavailable the game is treated as offline, and the player is
        // steered to endless mode instead of the contest.
        if (!Singleton<ServerTimeManager>.Instance.TickEnable)
        {
            // Before IsFirstNoNetTip is set, a dialog whose endless button calls
            // EnterEndlessModelFromLevel is shown; after that, endless mode is entered directly.
            if (!InitPanelLogic.m_pIns.IsFirstNoNetTip)
                PopPackageLogic.m_pIns.ShowFailTip("网络无法连接！",
                                                "大奖赛需联网进行，请确保网络良好",
                                                "单机模式",
                                                "退出",
                                                "进入无尽模式",
                                                string.Empty,
                                                InitPanelLogic.m_pIns.EnterEndlessModelFromLevel, null);
            else
            {
                resetGameMode(GAME_MODE.ENDLESS_MODE);
                InitPanelLogic.m_pIns.EnterEndlessModelFromLevel();
            }
            // This return and the one below skip the hide at the end, so the panel's active state
            // is left as it was.
            return;
        }
        else
        {
            if (!Singleton<ClientRankLogic>.Instance.BInActivity)
            {
                PopPackageLogic.m_pIns.ShowRequestFail("大奖赛活动暂未开启，请稍后再试！");
                return;
            }

            if (!UserAccount.Instance.IsRegisted)
            {
                // Endless mode is left only here and on the mode switch below, so a closed contest or
                // the offline dialog's exit keeps it.
                Singleton<PrixLogic>.Instance.IsInEndlessModel = false;
                UILogic.m_pIns.RegistPanel(PANEL_NAME.REGIST_PANEL, "RegistPanel");
                UILogic.m_pIns.BringIn(PANEL_NAME.REGIST_PANEL);
                // The level choice panel is pushed so the player can return to it, and the title
                // passes RANKLST_PANEL as the panel that follows registration.
                UILogic.m_pIns.PushPanel(PANEL_NAME.CHOICELEVEL_PANEL);
                RegistPanel.m_pIns.FromLevelChoicePanel = true;
                RegistPanel.m_pIns.InitTitle("加入大奖赛", PANEL_NAME.RANKLST_PANEL);
            }
            else
            {
                // The loading animation started here is stopped by getRankLstSuccess or
                // getRankLstFail.
                PopPackageLogic.m_pIns.ShowRequestCacheAnim(true, false);
                UILogic.m_pIns.RegistPanel(PANEL_NAME.RANKLST_PANEL, "CurRankPanel");

                // The request is sent before the panel is shown, so either callback may run after
                // the panel is already visible.
                Singleton<ServerLogic>.Instance.GetRankLstInfo(UserAccount.Instance.UID,
                                                             getRankLstSuccess,
                                                             getRankLstFail);
                RankPanel.m_pIns.PreSet();
                UILogic.m_pIns.BringIn(PANEL_NAME.RANKLST_PANEL);
                UILogic.m_pIns.PushPanel(PANEL_NAME.CHOICELEVEL_PANEL);

                resetGameMode(GAME_MODE.RANK_MODE);
            }
        }

        gameObject.SetActive(false);
    }

    //进入PK赛
    public void Invoke_PK()
    {
        // The mode is reset before the branch, so a player sent to registration has already left
        // the previous mode.
        resetGameMode(GAME_MODE.PK_MODE);

        if (Singleton<PKActivityManager>.Instance.IsActive() && !UserAccount.Instance.IsRegisted)
        {
            UILogic.m_pIns.RegistPanel(PANEL_NAME.REGIST_PANEL, "RegistPanel");
            UILogic.m_pIns.BringIn(PANEL_NAME.REGIST_PANEL);
            UILogic.m_pIns.PushPanel(PANEL_NAME.CHOICELEVEL_PANEL);
            RegistPanel.m_pIns.FromLevelChoicePanel = true;
            RegistPanel.m_pIns.InitTitle("加入PK赛", PANEL_NAME.PKENTERANCEPANEL);
        }
        else
        {
            // When the IronFaceMan hero is not owned and its gift is enabled, the iron face
            // package is shown on top of the PK entrance.
            if (GameRunningData.m_pIns.LoadedHeroInfoMap[GameLogicNew.RoleLogicNew.HeroType.IronFaceMan].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot &&
            Singleton<RoleGiftManager>.Instance.EnableIronFaceGift != GIFT_STATE_TYPE.NONE)
            {
                PopPackageLogic.m_pIns.IsShowPKIF = true;
                PopPackageLogic.m_pIns.ShowIconFacePackage(false);
            }

            PKEntrancePanelLogic.m_pIns.Init();
            UILogic.m_pIns.BringIn(PANEL_NAME.PKENTERANCEPANEL);
            UILogic.m_pIns.PushPanel(PANEL_NAME.CHOICELEVEL_PANEL);

            SoundController.m_pIns.PlaySoundByName("Button");
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// The response is expected to hold JSON after its first '|'; for example, "x|{...}" yields
    /// "{...}". A response without any '|' makes the index 1 lookup throw.
    /// </summary>
    private void getRankLstSuccess(string _rankJson)
    {
        PopPackageLogic.m_pIns.ShowRequestCacheAnim(false, false);

        // The activity flag is checked again, because it may have changed while the request was in
        // flight; when it is off, the previous rank list is shown instead.
        if (Singleton<ClientRankLogic>.Instance.BInActivity)
        {
            LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(_rankJson.Split('|')[1]);
            Singleton<ClientRankLogic>.Instance.UpdateCurRankLst(jsonData, false);
            RankPanel.m_pIns.Invoke_ShowCurRankLst();
        }
        else
            RankPanel.m_pIns.Invoke_ShowLastRankLst();
    }
    private void getRankLstFail(string _param)
    {
        PopPackageLogic.m_pIns.ShowRequestCacheAnim(false, false);
        PopPackageLogic.m_pIns.ShowRequestFail("网络请求失败，请稍后重试！");
    }
}
