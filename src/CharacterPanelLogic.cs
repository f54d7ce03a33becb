using UnityEngine;

public class CharacterPanelLogic : MonoBehaviour
{
    private static CharacterPanelLogic _pIns;
    public static CharacterPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.CHARACTER_PANEL, "CharacterPanel");
            }
            return _pIns;
        }
    }

    void Awake()
    {
        _pIns = this;
    }

    void OnEnable()
    {
        Init(false);
    }

    /// <summary>
    /// Whether entering the panel turns the shown role back to the one played.
    /// </summary>
    public bool NeedAutoFixedRole = true;
    public int CurRoleType { get; private set; }

    /// <summary>
    /// Shows the role played in its current suit; _bringIn also brings the panel in (the upgrade panel
    /// shows it without).
    /// </summary>
    public void Init(bool _bringIn)
    {
        CurRoleType = GameRunningData.m_pIns.CurHeroType;
        GetComponent<SuitPreviewLogic>().UpdateSuitAboutShow(CurRoleType, SuitManager.Instance.PreviewSuit(CurRoleType));
        if (_bringIn)
        {
            UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        }
    }

    /// <summary>
    /// Set while the locked iron-face hero is offered before a run; closing that offer starts the run.
    /// </summary>
    public bool ShowNeedUnlockBeforeStartGame { get; private set; }

    /// <summary>
    /// The first press offers the locked iron-face hero once; the run starts when the offer is
    /// closed, or at once when there is nothing to offer. On the level route the levels come in
    /// instead.
    /// </summary>
    public void Invoke_StartGame()
    {
        if (!ShowNeedUnlockBeforeStartGame && PopPackageLogic.m_pIns.ShowIconFacePackage(false))
        {
            ShowNeedUnlockBeforeStartGame = true;
            return;
        }
        ShowNeedUnlockBeforeStartGame = false;
        SoundController.m_pIns.PlaySoundByName("Button");
        if (Singleton<InitPanelData>.Instance.EnterLevel)
        {
            UILogic.m_pIns.RegistPanel(PANEL_NAME.CHOICELEVEL_PANEL, "LevelChoicePanel");
            UILogic.m_pIns.BringIn(PANEL_NAME.CHOICELEVEL_PANEL);
            UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
            return;
        }
        StartRun();
    }

    /// <summary>
    /// The run starts: the camera and the role are placed, and the run's panel shows the revives left.
    /// </summary>
    public void StartRun()
    {
        CameraController.m_pIns.MainPanelRoleSetCamera();
        RoleControl.m_pIns.Reset();
        GameUIController.m_pIns._invoke_StartGame();
        MainPanelLogic.m_pIns.surplusNumberInit();
    }

    /// <summary>
    /// The hero on the panel speaks.
    /// </summary>
    public void PlayNowHeroSound(int _roleType, string _sound)
    {
        RoleRunLogic.m_pIns.PlaySpecifyHeroSound(_roleType, _sound);
    }

    public void Invoke_EnterLanternShop()
    {
        enterPanel(PANEL_NAME.LANTERNSHOPPANEL, "LanternShopPanel");
    }

    public void Invoke_EnterVipSystemPanel()
    {
        enterPanel(PANEL_NAME.VIPSYSTEM_PANEL, "VIPInfoPannel");
    }

    /// <summary>
    /// Opens the panel; closing it comes back here.
    /// </summary>
    private void enterPanel(PANEL_NAME _name, string _prefabName)
    {
        UILogic.m_pIns.RegistPanel(_name, _prefabName);
        UILogic.m_pIns.BringIn(_name);
        UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
        SoundController.m_pIns.PlaySoundByName("Button");
    }
}
