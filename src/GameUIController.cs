using UnityEngine;

public class GameUIController
{
    private static GameUIController _pIns;
    public static GameUIController m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new GameUIController();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// The build's share switch: off, the finish panel hides sharing.
    /// </summary>
    public bool enableShare = true;

    /// <summary>
    /// A new run: fresh counters, shown live on the finish panel, on the first road; a run started
    /// inside an activity period is awarded its rates. The opening camera animation plays, and its
    /// events start the run for real.
    /// </summary>
    public void _invoke_StartGame()
    {
        GameRunningData.m_pIns.m_bIsActivityAwared = ActivityLogic.m_pIns.IsInActivity;
        RoleRunLogic.m_pIns.CurStatisticsInfo = new CurStatistics();
        FinishPanelLogic.m_pIns.Reset();
        FinishPanelLogic.m_pIns.BindCurStatisticsInfoShow(RoleRunLogic.m_pIns.CurStatisticsInfo);
        SceneBuilder.m_pIns.BuildFirstRoad();
        MainCameraAnimController.m_pIns.PlayAnim("CameraStartAnim");
    }

    /// <summary>
    /// The run is over: the camera stops.
    /// </summary>
    public void RealDeath()
    {
        Camera.main.GetComponent<CameraMove>().enabled = false;
    }

    /// <summary>
    /// The run's total is its score; _showFinishPanel settles it on the finish panel, with fireworks.
    /// </summary>
    public void ComputeScore(bool _showFinishPanel)
    {
        FinishPanelLogic.m_pIns.SetTotalScore(RoleRunLogic.m_pIns.CurStatisticsInfo.Score);
        if (_showFinishPanel)
        {
            UILogic.m_pIns.BringIn(PANEL_NAME.FINISH_PANEL);
            FinishPanelLogic.m_pIns.ShowSpecialEffect();
            FinishPanelLogic.m_pIns.ShowNewRecord();
        }
    }

    public void _invoke_Share()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        if (CollectInfoManager.instance != null)
        {
            CollectInfoManager.instance.ClickShareBtn();
        }
        FinishPanelLogic.m_pIns.ShareHighScorePanelShow();
    }

    public void _invoke_ShareWEIXIN() { share("WEIXIN"); }
    public void _invoke_ShareWEIXIN_CIRCLE() { share("WEIXIN_CIRCLE"); }
    public void _invoke_ShareQZONE() { share("QZONE"); }
    public void _invoke_ShareTENCENT_WEIBO() { share("TENCENT_WEIBO"); }
    public void _invoke_ShareSINA() { share("SINA"); }

    // The share SDK answers through FinishPanelLogic.OnSharedCallback.
    private void share(string _platform)
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        SocialShare.DirectShare(_platform, FinishPanelLogic.m_pIns.OnSharedCallback);
    }

    /// <summary>
    /// The run starts for real once the opening camera animation is over: the run's main panel comes in
    /// and the camera runs along the roads.
    /// </summary>
    public void RealStartGame()
    {
        UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIN_PANEL, "MainPanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.MAIN_PANEL);
        Camera.main.GetComponent<CameraMove>().enabled = true;
    }
}
