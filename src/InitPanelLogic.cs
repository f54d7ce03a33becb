/*
 * Drives the main start panel, routing its buttons to other panels through UILogic. Each BringIn
 * here is paired with PushPanel(INIT_PANEL), and several entries return early while the tutorial
 * is enabled. OnEnable clears every game-mode flag, applies tutorial state to the buttons and
 * refreshes mail. Update keeps the logo animation looping and the complain button in sync. Exit
 * and more-games actions branch on the pay channel, handing off to the PayThreeNet object on the
 * three-net channel. The rank entry sends a server request whose success or failure callback
 * closes the loading animation and fills the rank panel.
 */
using System;
using UnityEngine;
using LitJson;
using GameLogicNew;

public class InitPanelLogic : BaseWin {
    private GameExitTip _gameExitTipObj;
    
    public UISprite LastBG;
    public GameObject[] TutorHidQinZi;
    public GameObject Finger;
    public UIPlayTween[] InitPanelCloseTween;
    public GameObject ActivityBtn;

    private static InitPanelLogic _pIns = null;
    /// <summary>
    /// When no instance is stored yet, the getter registers the INIT_PANEL prefab with UILogic
    /// before returning _pIns. A non-null result therefore depends on that registration having run
    /// this component's Awake.
    /// </summary>
    public static InitPanelLogic m_pIns {
        get {
            if(_pIns == null) {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.INIT_PANEL, "InitPanel");
            }
            return InitPanelLogic._pIns;
        }
        private set {
            InitPanelLogic._pIns = value;
        }
    }

    public void Init() {
        
    }

    public void Awake() {
        // The instance is stored first so later m_pIns reads skip registration. This object needs
        // a TweenPosition, whose finish callback has PopPackageLogic refresh freshRoot.
        m_pIns = this;
        EventDelegate.Add(GetComponent<TweenPosition>().onFinished, () => {
            PopPackageLogic.m_pIns.CallBack_RefreshUI(freshRoot);
        });
        UIBackgroundFit.AdaptiveLastBG(LastBG);
    }
    
    /// <summary>
    /// Remembered so that InitActivityCenter can show the activity button only while the hidden
    /// group is shown.
    /// </summary>
    private bool tutorHidQinZiShown;
    /// <summary>
    /// One switch for the tutorial-hidden group: the objects and the close tweens follow _set,
    /// while the finger pointer takes the opposite state. InitRedeemBtn passes the negated tutorial
    /// flag, so during the tutorial the finger shows and the group hides.
    /// </summary>
    public void ShowTutorHidQinZi(bool _set) {
        tutorHidQinZiShown = _set;
        for(int i = 0; i < TutorHidQinZi.Length; i++) {
            TutorHidQinZi[i].SetActive(_set);
        }

        for(int i = 0; i < InitPanelCloseTween.Length; i++) {
            InitPanelCloseTween[i].enabled = _set;
        }

        Finger.SetActive(!_set);
    }

    public void InitActivityCenter() {
        // The button follows the last ShowTutorHidQinZi value, so it stays hidden until that has
        // run with true.
        ActivityBtn.SetActive(tutorHidQinZiShown);
    }

    /// <summary>
    /// Loaded through PopPackageLogic on first access and initialised with this panel; later
    /// accesses reuse the same tip.
    /// </summary>
    private GameExitTip gameExitTipObj {
        get {
            if(null == _gameExitTipObj) {
                _gameExitTipObj = PopPackageLogic.m_pIns.LoadTip<GameExitTip>("GameExitTip");
                _gameExitTipObj.Init(this);
            }
            return _gameExitTipObj;
        }
    }
    
    /// <summary>
    /// Logs the login and an item event "1", and on the Kugou channel starts the pay object's
    /// loading call. It then hands Finger and enterCharacterPanel to the upgrade tutorial as the
    /// continuation.
    /// </summary>
    public void Invoke_CharacterPanel() {
        CollectInfoManager.GameLogin();
        CollectInfoManager.instance.OnSelfItemOnce("1",string.Empty);

        if(GameRunningData.m_pIns.m_bIsKugouChannel) {
            PayThreeNet _threeNetObj = (PayThreeNet)PGIAPManager.sharedInstance.payInfo;
            _threeNetObj.YKLoading();
        }

        Singleton<UpgradeTutorial>.Instance.CharacterPanelTutorial(Finger, enterCharacterPanel);
    }

    /// <summary>
    /// Level entry path, which sets EnterLevel true, while enterEndlessModel sets it false. When
    /// gift pops are enabled, HIGH billing shows the god/goddess package and SMALL billing the
    /// special offer. Any other billing type only logs an error and the panel still opens.
    /// </summary>
    private void enterCharacterPanel() {
        TimeLimitActivityColdDown.instance.m_bIsStart = true;
        UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);

        Singleton<InitPanelData>.Instance.EnterLevel = true;
        if(Singleton<RoleGiftManager>.Instance.EnableGiftPop) {
            if(Singleton<RoleGiftManager>.Instance.CurPopBillingType == BILLING_TYPE.HIGH_BILLING) {
                PopPackageLogic.m_pIns.ShowGodGoddesPackage(true);
            }else if(Singleton<RoleGiftManager>.Instance.CurPopBillingType == BILLING_TYPE.SMALL_BILLING) {
                PopPackageLogic.m_pIns.ShowSpecialOfferPackage(true);
            }else {
                Debug.LogError("No Billing Strategy!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }
        }
        
        UnLockCharacterWin.m_pInstance.OnExit();
        SoundController.m_pIns.PlaySoundByName("Button");
    }

    public void Invoke_OptionsPanel() {
        UILogic.m_pIns.RegistPanel(PANEL_NAME.OPTIONS_PANEL, "OptionsPanel");

        GameRunningData.m_pIns.RegistOption();
        UILogic.m_pIns.BringIn(PANEL_NAME.OPTIONS_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
        SoundController.m_pIns.PlaySoundByName("Button");
    }

    public void Invoke_ShowExitGameTip() {
        // Exiting is blocked entirely while the tutorial runs.
        if(Singleton<TutorialControl>.Instance.IsTutorialEnable){return;}
        // Only the three-net channel's pay info is a PayThreeNet; other channels show the game's prompt.
        if(PGIAPManager.sharedInstance.payChannel == PAY_CHANNEL.PC_THREENET) {
            PayThreeNet _payInfo = (PayThreeNet)PGIAPManager.sharedInstance.payInfo;
            _payInfo.Exit();
        }else {
            DefaultExit();
        }
    }

    public void DefaultExit() {
        gameExitTipObj.Show(true);
    }

    /// <summary>
    /// On the three-net channel the pay object's YDExit handles leaving; otherwise the app quits.
    /// The tip is hidden after either path, which is what remains visible in the editor, where
    /// Application.Quit has no effect.
    /// </summary>
    public void Invoke_ExitGameTipYes() {
        SoundController.m_pIns.PlaySoundByName("Button");
        if(PGIAPManager.sharedInstance.payChannel == PAY_CHANNEL.PC_THREENET) {
            PayThreeNet _payInfo = (PayThreeNet)PGIAPManager.sharedInstance.payInfo;
            _payInfo.YDExit();
        }else {
            Application.Quit();
        }
        gameExitTipObj.Show(false);
    }

    public void Invoke_ExitGameTipNo() {
        SoundController.m_pIns.PlaySoundByName("Button");
        gameExitTipObj.Show(false);
    }

    public void Invoke_MoreGame() {
        // Only the three-net channel has a more-games action; other channels just play the click
        // sound.
        if(PGIAPManager.sharedInstance.payChannel == PAY_CHANNEL.PC_THREENET) {
            PayThreeNet _payInfo = (PayThreeNet)PGIAPManager.sharedInstance.payInfo;
            _payInfo.More();
        }
        SoundController.m_pIns.PlaySoundByName("Button");
    }

    public UILabel OneMinCountDown_lab;
    public UILabel LimitPreActivity_lab;
    public UILabel LimitActivityNotStart_Lab;
    public GameObject Limit_Pic;
    public GameObject Active_Pic;

    //动画
    bool havePlay = false;
    public Animation startAnim;

    public GameObject BackBtn;
    public GameObject SetBtn;
    public GameObject MailBtn;

    /// <summary>
    /// Delay in seconds between hiding the logo and starting its intro clip; the default is 0.8 and
    /// it can be overridden in the inspector.
    /// </summary>
    [SerializeField]
	private float time = 0.8f;

	/// <summary>
	/// Acts on the first call only, because havePlay latches. It hides the logo, and after time
	/// seconds delayPlayAnim shows it and plays LogoInitAnim with the LOGO sound. Later calls do
	/// nothing.
	/// </summary>
	public void PlayIconAnim() {
        //帧动画
        if(!havePlay) {
            startAnim.gameObject.SetActive(false);
            Invoke("delayPlayAnim", time);
            havePlay = true;
        }
    }

    private void delayPlayAnim() {
        startAnim.gameObject.SetActive(true);
        startAnim.Play("LogoInitAnim");
        SoundController.m_pIns.PlaySoundByName("LOGO");
    }

    /// <summary>
    /// While INIT_PANEL is the current panel, LogoInitAnim_ROLL starts once the logo is active and
    /// no clip is playing. The check runs every frame, so the roll clip restarts whenever it stops,
    /// and nothing rolls before delayPlayAnim activates the logo. The complain button is also
    /// reapplied each frame from the tutorial and complain flags.
    /// </summary>
    private void Update() {
        if(UILogic.m_pIns.CurPanelName == PANEL_NAME.INIT_PANEL) {
            if(startAnim.gameObject.activeSelf && !startAnim.isPlaying) {startAnim.Play("LogoInitAnim_ROLL");}
            complainBtn.SetActive(!Singleton<TutorialControl>.Instance.IsTutorialEnable && Singleton<RoleGiftManager>.Instance.EnableComplain);
        }
    }

    [SerializeField]private GameObject complainBtn;
    /// <summary>
    /// Set by enterEndlessModel; once true, an offline rank attempt enters endless mode directly
    /// instead of showing the no-network tip.
    /// </summary>
    private bool isFirstNoNetTip;
    /// <summary>
    /// False until the first OnEnable, which defers the background mail refresh by 0.5 seconds;
    /// later enables refresh immediately.
    /// </summary>
    private bool isFirstLoad;
    public GameObject GiveGemTips;

    /// <summary>
    /// During the tutorial the back button, settings button and hidden group are turned off. The
    /// complain button additionally needs EnableComplain to show.
    /// </summary>
    public void InitRedeemBtn() {
        bool _isTutorialCtrl = Singleton<TutorialControl>.Instance.IsTutorialEnable;
        BackBtn.SetActive(!_isTutorialCtrl);
        SetBtn.SetActive(!_isTutorialCtrl);
        ShowTutorHidQinZi(!_isTutorialCtrl);
        complainBtn.SetActive(!_isTutorialCtrl && Singleton<RoleGiftManager>.Instance.EnableComplain);
    }

    /// <summary>
    /// PK entry. If the PK activity is active and the user is not registered, the registration
    /// panel opens titled for PK, targets PKENTERANCEPANEL and gets a random name. Otherwise a gift
    /// may pop first; under HIGH billing the iron-face package shows only if that hero is not owned
    /// and its gift state is not NONE. The PK entrance panel is then initialised before it is
    /// brought in.
    /// </summary>
    public void Invoke_ShowPK() {
        if(Singleton<TutorialControl>.Instance.IsTutorialEnable){return;}
        if(Singleton<PKActivityManager>.Instance.IsActive() && !UserAccount.Instance.IsRegisted) {
            UILogic.m_pIns.RegistPanel(PANEL_NAME.REGIST_PANEL, "RegistPanel");
            UILogic.m_pIns.BringIn(PANEL_NAME.REGIST_PANEL);
            UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
            RegistPanel.m_pIns.InitTitle("加入PK赛", PANEL_NAME.PKENTERANCEPANEL);
            RegistPanel.m_pIns.Invoke_RndUserName();
        }else {
            if(Singleton<RoleGiftManager>.Instance.EnableGiftPop) {
                if(Singleton<RoleGiftManager>.Instance.CurPopBillingType == BILLING_TYPE.HIGH_BILLING) {
                    if(GameRunningData.m_pIns.LoadedHeroInfoMap[GameLogicNew.RoleLogicNew.HeroType.IronFaceMan].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot
                        && Singleton<RoleGiftManager>.Instance.EnableIronFaceGift != GIFT_STATE_TYPE.NONE) {
                        PopPackageLogic.m_pIns.IsShowPKIF = true;
                        PopPackageLogic.m_pIns.ShowIconFacePackage(true);
                    }
                }else if(Singleton<RoleGiftManager>.Instance.CurPopBillingType == BILLING_TYPE.SMALL_BILLING) {
                    PopPackageLogic.m_pIns.ShowSpecialOfferPackage(true);
                }else {
                    Debug.LogError("No Billing Strategy!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }
            }

            PKEntrancePanelLogic.m_pIns.Init();
            UILogic.m_pIns.BringIn(PANEL_NAME.PKENTERANCEPANEL);
            UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
            SoundController.m_pIns.PlaySoundByName("Button");
        }
    }

    /// <summary>
    /// Registers and opens the mail panel, then asks MailRefreshLogic to refresh. This entry has no
    /// tutorial check and no click sound.
    /// </summary>
    public void Invoke_OpenMailPanel() {
        UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIL_PANEL, "MailPanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.MAIL_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
        Singleton<MailRefreshLogic>.Instance.RefreshMail();
    }

    /// <summary>
    /// Switches PrixLogic to endless mode and sets isFirstNoNetTip so later offline rank attempts
    /// skip the tip. It then opens the character panel with EnterLevel false.
    /// </summary>
    private void enterEndlessModel() {
        Singleton<PrixLogic>.Instance.SwitchEndless();
        isFirstNoNetTip = true;
        TimeLimitActivityColdDown.instance.m_bIsStart = true;
        UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
        Singleton<InitPanelData>.Instance.EnterLevel = false;
        UnLockCharacterWin.m_pInstance.OnExit();
        SoundController.m_pIns.PlaySoundByName("Button");
    }

    public void EnterEndlessModelFromLevel() {
        enterEndlessModel();
    }

    public bool IsFirstNoNetTip {
        get { return isFirstNoNetTip; }
    }

    /// <summary>
    /// Grand-prix entry. When offline, the first attempt shows a tip whose button runs
    /// enterEndlessModel, and later attempts enter endless mode at once. Both offline paths log
    /// event "30" and start endless tracking right away, before the player chooses. When online, a
    /// closed activity shows a message and an unregistered user gets the registration panel
    /// targeting RANKLST_PANEL. Otherwise a SMALL-billing offer may pop, the loading animation
    /// starts and the rank list is requested, while the rank panel opens immediately without
    /// waiting for the reply.
    /// </summary>
    public void Invoke_EnterRankModel() {
        if(Singleton<TutorialControl>.Instance.IsTutorialEnable){return;}
        // This is cleared before any branch, so every rank attempt starts outside endless mode.
        Singleton<PrixLogic>.Instance.IsInEndlessModel = false;
        if(!Singleton<ServerTimeManager>.Instance.TickEnable) {
            if(!isFirstNoNetTip) {
                PopPackageLogic.m_pIns.ShowFailTip("网络无法连接！", "大奖赛需联网进行，请确保网络良好",
                                      "单机模式", "退出", "进入无尽模式", string.Empty,
                                      enterEndlessModel, null);
                CollectInfoManager.instance.OnSelfItem("30",string.Empty);
                CollectInfoManager.EndlessStart();
            }else {
                enterEndlessModel();
                CollectInfoManager.instance.OnSelfItem("30",string.Empty);
                CollectInfoManager.EndlessStart();
            }
        }else {
            if(!Singleton<ClientRankLogic>.Instance.BInActivity) {
                PopPackageLogic.m_pIns.ShowRequestFail("大奖赛活动暂未开启，请稍后再试！");
            }else {
                if(!UserAccount.Instance.IsRegisted) {
                    UILogic.m_pIns.RegistPanel(PANEL_NAME.REGIST_PANEL, "RegistPanel");
                    UILogic.m_pIns.BringIn(PANEL_NAME.REGIST_PANEL);
                    UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
                    RegistPanel.m_pIns.InitTitle("加入大奖赛", PANEL_NAME.RANKLST_PANEL);
                    RegistPanel.m_pIns.Invoke_RndUserName();
                }else {
                    if(Singleton<RoleGiftManager>.Instance.EnableGiftPop) {
                        if(Singleton<RoleGiftManager>.Instance.CurPopBillingType == BILLING_TYPE.SMALL_BILLING) {
                            PopPackageLogic.m_pIns.ShowSpecialOfferPackage(true);
                        }else if(Singleton<RoleGiftManager>.Instance.CurPopBillingType == BILLING_TYPE.HIGH_BILLING) {
                            // do nothing
                        }else {
                            Debug.LogError("No Billing Strategy!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                        }
                    }
                    // The loading animation started here is closed by whichever callback runs.
                    // RANKLST_PANEL is registered before RankPanel.m_pIns is used for PreSet.
                    PopPackageLogic.m_pIns.ShowRequestCacheAnim(true, false);
                    UILogic.m_pIns.RegistPanel(PANEL_NAME.RANKLST_PANEL, "CurRankPanel");
                    Singleton<ServerLogic>.Instance.GetRankLstInfo(UserAccount.Instance.UID,
                                                    getRankLstSuccess,
                                                    getRankLstFail);
                    RankPanel.m_pIns.PreSet();
                    UILogic.m_pIns.BringIn(PANEL_NAME.RANKLST_PANEL);
                    UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
                    CollectInfoManager.instance.OnSelfItem("38",string.Empty);
                    CollectInfoManager.ChampionshipStart();
                }
            }
        }
    }

    /// <summary>
    /// Closes the loading animation first. The reply must contain a '|' because Split(...)[1] takes
    /// the text after the first one; for example "x|{...}" yields "{...}", and anything after a
    /// second '|' is dropped. If the activity has ended by the time the reply arrives, the last
    /// rank list is shown instead and the reply is not parsed.
    /// </summary>
    private void getRankLstSuccess(string _rankJson) {
        PopPackageLogic.m_pIns.ShowRequestCacheAnim(false, false);
        
        if(Singleton<ClientRankLogic>.Instance.BInActivity) {
            string _data = _rankJson.Split('|')[1];
            JsonData _rankDataJsonData = LitJson.JsonMapper.ToObject(_data);
            Singleton<ClientRankLogic>.Instance.UpdateCurRankLst(_rankDataJsonData, false);

            RankPanel.m_pIns.Invoke_ShowCurRankLst();
        }else {
            RankPanel.m_pIns.Invoke_ShowLastRankLst();
        }
    }

    /// <summary>
    /// On failure the loading animation closes and a retry message shows, but the rank panel that
    /// was already brought in stays open.
    /// </summary>
    private void getRankLstFail(string _param) {
        PopPackageLogic.m_pIns.ShowRequestCacheAnim(false, false);
        PopPackageLogic.m_pIns.ShowRequestFail("网络请求失败，请稍后重试！");
    }

    public void Invoke_EnterVipSystemPanel() {
        // Blocked during the tutorial; the VIP panel's OnEnter receives null.
        if(Singleton<TutorialControl>.Instance.IsTutorialEnable){return;}
        UILogic.m_pIns.RegistPanel(PANEL_NAME.VIPSYSTEM_PANEL, "VIPInfoPannel");
        UILogic.m_pIns.BringIn(PANEL_NAME.VIPSYSTEM_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
        VipSystemPanelLogic.m_pIns.OnEnter(null);
        SoundController.m_pIns.PlaySoundByName("Button");
    }

    /// <summary>
    /// Each enable clears every mode flag: last mode is set to NONE, the rank game is finished, and
    /// endless and level modes are turned off. PK and QinZi modes are turned off only if their
    /// instances exist. Buttons then follow tutorial state, and the gem tip shows only at VIP level
    /// 0.
    /// </summary>
    private void OnEnable() {
        Singleton<GameModeControl>.Instance.LastGameMode = GAME_MODE.NONE;
        Singleton<PrixLogic>.Instance.GameFinish_Rank();
        Singleton<PrixLogic>.Instance.IsInEndlessModel = false;
        Singleton<LevelTargetManager>.Instance.IsInLevelModel = false;
        if(PKRunningLogic.m_pIns != null) {
            PKRunningLogic.m_pIns.BeInPKModel = false;
        }
        if(QinZiLogic.m_pIns != null) {
            QinZiLogic.m_pIns.IsInQinZiMode = false;
        }
        
        InitRedeemBtn();
        GiveGemTips.SetActive(Singleton<VipRunningData>.Instance.CurVipLevel == 0);
        Singleton<InitPanelData>.Instance.EnterLevel = false;

        // On the first enable isFirstLoad is still false, so only the deferred 0.5 s refresh runs
        // and the flag is then set. Every later enable refreshes at once.
        if(isFirstLoad) {
            refreshBGMail();
        }
        if(!isFirstLoad) {
            isFirstLoad = true;
            Invoke("refreshBGMail", 0.5f);
        }

        // The panel history is reset last, after all panel state above is applied.
        UILogic.m_pIns.ResetPanelHistory();
    }

    private void refreshBGMail() {
        // The refresh is given initMailNewCount as its callback, so the badge updates once the
        // background mail is refreshed.
        Singleton<MailRefreshLogic>.Instance.RefreshBGMail(initMailNewCount);
    }

    [SerializeField]private UILabel mailNewCountTxt;
    [SerializeField]private GameObject freshRoot;
    private void initMailNewCount() {
        // The badge hides at zero new mails and shows the count otherwise; Start also calls it
        // once so the badge matches current data.
        mailNewCountTxt.gameObject.SetActive(Singleton<MailManager>.Instance.MailNewCount > 0);
        mailNewCountTxt.SetText(Singleton<MailManager>.Instance.MailNewCount);
    }

    public void Invoke_EnterActivityCenter() {
        // Blocked during the tutorial; the activity list is handed to the view before RefreshShow
        // redraws it.
        if(Singleton<TutorialControl>.Instance.IsTutorialEnable){return;}
        UILogic.m_pIns.RegistPanel(PANEL_NAME.ACTIVITYCENTER_PANEL, "ActivityCenterPanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.ACTIVITYCENTER_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
        ActivityViewManager.m_pIns.ShowMailInfo(Singleton<ActivityItemManager>.Instance.ItemLst);
        ActivityViewManager.m_pIns.RefreshShow();
    }

    public UILabel GetMailNewCountTxt() {
        return mailNewCountTxt;
    }

    private void Start() {
        initMailNewCount();
        BackBtn.SetActive(BackBtn.activeSelf);
    }

    public void Invoke_StartQinZi() {
        QinZiPanelLogic.m_pIns.Invoke_StartQinZi();
    }

    public void Invoke_QuestionButton() {
        // Registers the question panel and prepares question data. It sets the REGULATION view and
        // remaining chances before the panel is brought in.
        UILogic.m_pIns.RegistPanel(PANEL_NAME.QUESTION_PANEL, "QuestionPanel");
        
        GameRunningData.m_pIns.RegistQuestion();
        QuestionPanelLogic.m_pIns.ChangeQuestionStateShow(QuestionState.REGULATION);
        QuestionPanelLogic.m_pIns.UpdateRemainChance();
        UILogic.m_pIns.BringIn(PANEL_NAME.QUESTION_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
        SoundController.m_pIns.PlaySoundByName("Button");
    }

    public void Invoke_OpenLimitActivityIntro() {
        PopPackageLogic.m_pIns.Invoke_OpenLimitActivityIntro();
    }

    private ComplainTip _complainTipObj;

    public void Invoke_ShowComplainTip() {
        ComplainTipObj.Show(true);
    }

    /// <summary>
    /// Registered through PopPackageLogic on first access and cached for later use.
    /// </summary>
    public ComplainTip ComplainTipObj {
        get {
            if(null == _complainTipObj) {
                _complainTipObj = PopPackageLogic.m_pIns.RegistTip<ComplainTip>("ComplainTip");
            }
            return _complainTipObj;
        }
    }

    /// <summary>
    /// ShowLoginBtn hides both root objects and shows the QQ login object. QQLoginCallBack shows
    /// the roots on success and keeps only the login object on failure.
    /// </summary>
    public GameObject InitRootObj, RootObj, QQLoginObj;
    
    public void ShowLoginBtn() {
        InitRootObj.SetActive(false);
        RootObj.SetActive(false);
        QQLoginObj.SetActive(true);
    }

    public void QQLoginCallBack(bool _loginSuccess) {
        InitRootObj.SetActive(_loginSuccess);
        RootObj.SetActive(_loginSuccess);
        QQLoginObj.SetActive(!_loginSuccess);
    }
}
