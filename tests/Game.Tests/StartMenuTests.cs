using System;
using System.Linq;
using System.Reflection;
using GameLogicNew.RoleLogicNew;
using UnityEngine;
using Xunit;

public class StartMenuTests
{
    /// <summary>
    /// Resets the game and the test server, payment and analytics doubles. _online decides whether
    /// the server answers.
    /// </summary>
    static void Fresh(bool _online = true)
    {
        TestEnv.Fresh();
        PGIAPManager.ResetForTest();
        GameServer.ResetForTest();
        GameServer.Instance.SetReachableForTest(_online);
        Umeng.Analytics.Reset();
    }

    // The start scene as Unity loads it, run for a second.
    static InitPanelLogic Start()
    {
        Program.BuildScene();
        Engine.Run(1f);
        return InitPanelLogic.m_pIns;
    }

    static GameObject Obj(string name) { return Engine.AllObjects.First(o => o.name == name); }
    static PANEL_NAME Panel { get { return UILogic.m_pIns.CurPanelName; } }
    /// <summary>
    /// Valid only while payInfo is the three-net SDK. The exit test swaps it and restores it before
    /// reading Carrier again.
    /// </summary>
    static PayThreeNet Carrier { get { return (PayThreeNet)PGIAPManager.sharedInstance.payInfo; } }
    static string Device { get { return SystemInfo.deviceUniqueIdentifier; } }
    /// <summary>
    /// Matches "api:" so that a request whose name merely starts with api is not counted.
    /// </summary>
    static int Asked(string api) { return GameServer.Instance.Requests.Count(r => r.StartsWith(api + ":")); }

    [Fact]
    public void StartRegistersTheDeviceOnceAndShowsTheMenu()
    {
        Fresh();
        InitPanelLogic menu = Start();
        Assert.Equal(30, Application.targetFrameRate);
        Assert.NotNull(RoadInfoManager.GetSingleton().GetRoadInfo(1));
        Assert.Equal(PANEL_NAME.INIT_PANEL, Panel);
        Assert.True(menu.gameObject.activeInHierarchy);
        // The device gets UID 10001 from the test server. Device registration does not register
        // the player, so IsRegisted stays false.
        Assert.Equal("10001", UserAccount.Instance.UID);
        Assert.False(UserAccount.Instance.IsRegisted);
        Assert.Contains("UserIdInit", Carrier.Requests);
        Assert.True(Singleton<ServerTimeManager>.Instance.TickEnable);
        Assert.True(Obj("DailyLogTip").activeSelf);
        // 62 sets bits 1 to 5, which means all five share buttons under the packing checked in
        // ShareTipPlacesButtonsFromTheShareCode.
        Assert.Equal(62, TestEnv.Field<int>(FinishPanelLogic.m_pIns, "shareCode"));

        // A second start on the same device asks nothing more and keeps the account.
        UnityEngine.Object.Destroy(LoadControl.m_pIns.gameObject);
        Engine.Frame(0.1f);
        Assert.False(Singleton<TutorialControl>.Instance.IsTutorialEnable);
        new GameObject("LoadControl").AddComponent<LoadControl>();
        Engine.Run(1f);
        Assert.Equal(1, Asked("RegistDevice"));
        Assert.Equal("10001", UserAccount.Instance.UID);
    }

    [Fact]
    public void MenuRoutesToVipContestAndExitAndClearsModesWhenShown()
    {
        Fresh();
        // Registers the player on the server before start, so the menu finds the account
        // registered.
        GameServer.Instance.Request("RegistPlayer", Device, "Ann");
        InitPanelLogic menu = Start();
        Singleton<UpgradeTutorial>.Instance.FinishForceTutorial(true);
        Assert.True(UserAccount.Instance.IsRegisted);

        menu.Invoke_EnterVipSystemPanel();
        Assert.Equal(PANEL_NAME.VIPSYSTEM_PANEL, Panel);
        Assert.False(menu.gameObject.activeSelf);
        Assert.Equal("Button", AudioSource.History.Last());
        UILogic.m_pIns.BringLastPanelIn();

        menu.Invoke_EnterRankModel();
        Assert.Equal(PANEL_NAME.RANKLST_PANEL, Panel);
        // The loading animation shows while the contest list is asked for and hides once it
        // arrives.
        Assert.True(Obj("RequestCacheAnim").activeSelf);
        Engine.Run(0.5f);
        Assert.False(Obj("RequestCacheAnim").activeSelf);
        Assert.Equal("本期排行", TestEnv.Field<UILabel>(RankPanel.m_pIns, "titleTxt").text);

        // Coming back to the menu leaves every mode.
        Singleton<PrixLogic>.Instance.IsInEndlessModel = true;
        Singleton<PrixLogic>.Instance.IsInRankModel = true;
        Singleton<LevelTargetManager>.Instance.IsInLevelModel = true;
        PKRunningLogic.m_pIns.BeInPKModel = true;
        QinZiLogic.m_pIns.IsInQinZiMode = true;
        Singleton<GameModeControl>.Instance.LastGameMode = GAME_MODE.PK_MODE;
        UILogic.m_pIns.BringLastPanelIn();
        Assert.Equal(PANEL_NAME.INIT_PANEL, Panel);
        Assert.False(Singleton<PrixLogic>.Instance.IsInEndlessModel || Singleton<PrixLogic>.Instance.IsInRankModel
            || Singleton<LevelTargetManager>.Instance.IsInLevelModel || PKRunningLogic.m_pIns.BeInPKModel || QinZiLogic.m_pIns.IsInQinZiMode);
        Assert.Equal(GAME_MODE.NONE, Singleton<GameModeControl>.Instance.LastGameMode);

        // Exit: the carrier SDK is asked first; its default answer is the game's own prompt.
        menu.Invoke_ShowExitGameTip();
        Assert.Equal("Exit", Carrier.Requests.Last());
        GameExitTip exit = Obj("GameExitTip").GetComponent<GameExitTip>();
        Assert.True(exit.gameObject.activeSelf);
        exit.Invoke_ExitGameTipNo();
        Assert.False(exit.gameObject.activeSelf);
        Assert.DoesNotContain("YDExit", Carrier.Requests);
        // Another channel has no carrier SDK: the game's own prompt shows at once.
        object carrier = PGIAPManager.sharedInstance.payInfo;
        PGIAPManager.sharedInstance.payChannel = PAY_CHANNEL.PC_APPLE;
        PGIAPManager.sharedInstance.payInfo = new object();
        menu.Invoke_ShowExitGameTip();
        Assert.True(exit.gameObject.activeSelf);
        exit.Invoke_ExitGameTipNo();
        PGIAPManager.sharedInstance.payChannel = PAY_CHANNEL.PC_THREENET;
        PGIAPManager.sharedInstance.payInfo = carrier;
        // DefaultExit shows the game's own prompt. Yes then asks the carrier SDK to exit.
        menu.DefaultExit();
        exit.Invoke_ExitGameTipYes();
        Assert.Equal("YDExit", Carrier.Requests.Last());
        Assert.True(exit == null && LoadControl.m_pIns == null); // the game has quit
    }

    [Fact]
    public void EachModeButtonLeavesTheOldModeAndYesRunsTheStoredCallback()
    {
        Fresh();
        GameServer.Instance.Request("RegistPlayer", Device, "Ann");
        Start();
        UILogic.m_pIns.RegistPanel(PANEL_NAME.CHOICELEVEL_PANEL, "LevelChoicePanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.CHOICELEVEL_PANEL);
        int entered = 0;
        LevelChoicePanelLogic.m_pIns.ShowFullBoxTip(() => entered++);
        FullBoxWarningTip tip = PopPackageLogic.m_pIns.RegistTip<FullBoxWarningTip>("FullBoxWarningTip");
        Assert.True(tip.gameObject.activeSelf);
        tip.Invoke_Yes();
        Assert.Equal(1, entered);
        Assert.False(tip.gameObject.activeSelf);

        // The mode buttons never run the stored callback: entered stays 1 through PK, QinZi and
        // Rank.
        LevelChoicePanelLogic.m_pIns.ShowOldFullBoxTip(() => entered++);
        QinZiLogic.m_pIns.IsInQinZiMode = true;
        // Each mode button clears the other modes and sets the last mode to its own.
        tip.Invoke_PK();
        Assert.False(QinZiLogic.m_pIns.IsInQinZiMode);
        Assert.Equal(GAME_MODE.PK_MODE, Singleton<GameModeControl>.Instance.LastGameMode);
        Assert.Equal(PANEL_NAME.PKENTERANCEPANEL, Panel);
        Assert.False(tip.gameObject.activeSelf);

        PKRunningLogic.m_pIns.BeInPKModel = true;
        tip.Invoke_QinZi();
        Assert.False(PKRunningLogic.m_pIns.BeInPKModel);
        Assert.True(QinZiLogic.m_pIns.IsInQinZiMode);
        Assert.Equal(PANEL_NAME.QINZI_PANEL, Panel);

        tip.Invoke_Rank();
        Assert.False(QinZiLogic.m_pIns.IsInQinZiMode);
        Assert.False(QinZiPanelLogic.m_pIns.gameObject.activeSelf);
        Assert.Equal(PANEL_NAME.RANKLST_PANEL, Panel);
        Assert.Equal(GAME_MODE.RANK_MODE, Singleton<GameModeControl>.Instance.LastGameMode);
        Assert.Equal(1, entered);
    }

    [Fact]
    public void AnalyticsAreSentOnlyOnAndroidOneShotsOnceWithPurchasesAndDistances()
    {
        Fresh();
        Start();
        CollectInfoManager.EndlessStart();
        CollectInfoManager.instance.RunningDistance(2500);
        // Off Android nothing is sent, even for distances.
        Assert.Empty(Umeng.Analytics.Events);

        Application.platform = RuntimePlatform.Android;
        CollectInfoManager.Guide1Finish();
        // Called twice, this one-shot event is sent once.
        CollectInfoManager.Guide1Finish();
        CollectInfoManager.instance.RunningDistance(2500);
        // 2500 falls in the 2000-3000 bucket. 20000 falls in the open top bucket.
        CollectInfoManager.instance.RunningDistance(20000);
        // The first purchase gets no answer and logs only its click. Later purchases are answered
        // as paid and each logs a click then a finish; UniquePayingUser follows the first finish
        // only.
        PayManager.m_pIns.Invoke_BuyIronMan(null, null);
        PGIAPManager.sharedInstance.AnswerPaidForTest(true);
        PayManager.m_pIns.Invoke_BuyIronMan(null, null);
        PayManager.m_pIns.Invoke_BuyIronMan(null, null);
        Assert.Equal(new[] { "Guide1Finish", "Distance_2000-3000", "Distance_20000+", "Click_RMB_IAP", "Click_RMB_IAP", "Finish_RMB_IAP",
            "UniquePayingUser", "Click_RMB_IAP", "Finish_RMB_IAP" }, Umeng.Analytics.Events.Select(e => e.Key));
        Assert.Equal(Device, Umeng.Analytics.Events[0].Value["DeviceID"]);
        // One payment call for each finished purchase.
        Assert.Equal(2, Umeng.Analytics.Calls.Count(c => c.StartsWith("Pay:6,Source9,IronFaceMan")));
        Assert.Equal(new[] { "onSelfItem:8,IronFaceMan", "onSelfItem:8,IronFaceMan", "onSelfItem:9,IronFaceMan", "onSelfItem:11,IronFaceMan", "onSelfItem:8,IronFaceMan", "onSelfItem:9,IronFaceMan" },
            Carrier.Requests.Where(r => r.StartsWith("onSelfItem:")));
    }

    [Fact]
    public void HeroPanelUnlocksAndActivatesHeroes()
    {
        Fresh();
        HeroPanelLogic panel = CharacterPanelLogic.m_pIns.GetComponent<HeroPanelLogic>();
        GameRunningData.m_pIns.InitArchiveLogic();
        // A locked hero cannot be activated, so BHSon stays current.
        panel.Invoke_ActiveHero(HeroType.IronFaceMan);
        Assert.Equal(HeroType.BHSon, GameRunningData.m_pIns.CurHeroType);
        panel.Invoke_UnlockHero(HeroType.IronFaceMan);
        panel.Invoke_ActiveHero(HeroType.IronFaceMan);
        // Reloading the archive shows the unlock and activation were saved.
        GameRunningData.m_pIns.InitArchiveLogic();
        Assert.Equal(HeroType.IronFaceMan, GameRunningData.m_pIns.CurHeroType);
        Assert.Equal("Suit4_4_Lock", TestEnv.Field<SuitButtonItem[]>(SuitPreviewLogic.m_pIns, "suitButtonItem")[2].GetComponent<UISprite>().spriteName);
        Assert.Equal(ChipCategory.HeroState.Have, GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.IronFaceMan].RoleRunningInfoObj.HeroState);
    }

    [Fact]
    public void OfflineStartFailsRegistrationAndTheContestOffersEndlessMode()
    {
        Fresh(false);
        InitPanelLogic menu = Start();
        Singleton<UpgradeTutorial>.Instance.FinishForceTutorial(true);
        Assert.False(UserAccount.Instance.IsDeviceRegisted);
        Assert.False(Singleton<ServerTimeManager>.Instance.TickEnable);

        menu.Invoke_EnterRankModel();
        Assert.Equal(PANEL_NAME.INIT_PANEL, Panel);
        // Offline, entering the contest stays on the menu with the network prompt. Yes enters
        // endless mode on the character panel.
        Assert.StartsWith("网络无法连接！", PopPackageLogic.m_pIns.FailTipText);
        PopPackageLogic.m_pIns.Invoke_FailTipYes();
        Assert.Equal(PANEL_NAME.CHARACTER_PANEL, Panel);
        Assert.True(Singleton<PrixLogic>.Instance.IsInEndlessModel);
        Assert.True(TimeLimitActivityColdDown.instance.m_bIsStart);

        // After the first prompt, endless mode starts at once; the next start registers when online.
        UILogic.m_pIns.BringLastPanelIn();
        Obj("FailTip").SetActive(false);
        menu.Invoke_EnterRankModel();
        Assert.Equal(PANEL_NAME.CHARACTER_PANEL, Panel);
        Assert.False(Obj("FailTip").activeSelf);
        // The server's time is back but no contest list came: the contest is closed, and endless mode stays.
        Singleton<ServerTimeManager>.Instance.SyncServerTime(DateTime.Now);
        PopPackageLogic.m_pIns.RegistTip<FullBoxWarningTip>("FullBoxWarningTip").Invoke_Rank();
        Assert.Equal("大奖赛活动暂未开启，请稍后再试！", PopPackageLogic.m_pIns.RequestFailText);
        Assert.True(Singleton<PrixLogic>.Instance.IsInEndlessModel);
        GameServer.Instance.SetReachableForTest(true);
        // A new start while online registers the device and gets the usual UID.
        new GameObject("LoadControl").AddComponent<LoadControl>();
        Engine.Run(1f);
        Assert.Equal("10001", UserAccount.Instance.UID);
    }

    [Fact]
    public void ContestRoutesFollowRegistrationAndTheServer()
    {
        Fresh();
        InitPanelLogic menu = Start();
        Singleton<UpgradeTutorial>.Instance.FinishForceTutorial(true);
        menu.Invoke_EnterRankModel();
        Assert.Equal(PANEL_NAME.REGIST_PANEL, Panel);
        // An unregistered player is sent to registration first, with the contest list as the next
        // panel.
        Assert.Equal(PANEL_NAME.RANKLST_PANEL, RegistPanel.m_pIns.NextPanel);
        Assert.Equal("加入大奖赛", TestEnv.Field<UILabel>(RegistPanel.m_pIns, "titleLabel").text);

        // The server stops answering while the list is asked for.
        UserAccount.Instance.IsRegisted = true;
        UILogic.m_pIns.BringLastPanelIn();
        GameServer.Instance.SetReachableForTest(false);
        menu.Invoke_EnterRankModel();
        Engine.Run(0.5f);
        Assert.Equal("网络请求失败，请稍后重试！", PopPackageLogic.m_pIns.RequestFailText);
        Assert.False(Obj("RequestCacheAnim").activeSelf);
        // A failed request also stops the server clock ticking.
        Assert.False(Singleton<ServerTimeManager>.Instance.TickEnable);
    }

    [Fact]
    public void RegistrationStoresTheAccountAndLeadsOnOrShowsTheFailedTip()
    {
        Fresh();
        Start();
        Singleton<UpgradeTutorial>.Instance.FinishForceTutorial(true);
        InitPanelLogic.m_pIns.Invoke_ShowPK();
        GameServer.Instance.SetReachableForTest(false);
        // Offline, registration fails and stays on its panel. Online, it leads to the PK entrance
        // because PK started it.
        RegistPanel.m_pIns.Invoke_Regist();
        Engine.Run(0.5f);
        Assert.Equal(("网络请求失败，请稍后重试！", PANEL_NAME.REGIST_PANEL), (PopPackageLogic.m_pIns.RequestFailText, Panel));
        GameServer.Instance.SetReachableForTest(true);
        RegistPanel.m_pIns.Invoke_Regist();
        Engine.Run(0.5f);
        Assert.Equal(PANEL_NAME.PKENTERANCEPANEL, Panel);
        Assert.True(UserAccount.Instance.IsRegisted && PKRunningLogic.m_pIns.BeInPKModel);
        Assert.Equal(TestEnv.Field<UILabel>(RegistPanel.m_pIns, "userNameLabel").text, UserAccount.Instance.UserName);
    }

    [Fact]
    public void MailTheServerSendsReachesTheBadgeOnce()
    {
        Fresh();
        InitPanelLogic menu = Start();
        GameServer.Instance.SendMail("10001", "a");
        GameServer.Instance.SendMail("10001", "b");
        // Showing the menu twice keeps the count at 2: each mail is counted once.
        for (int i = 0; i < 2; i++)
        {
            menu.gameObject.SetActive(false);
            menu.gameObject.SetActive(true);
            Engine.Run(0.5f);
            Assert.Equal("2", TestEnv.Field<UILabel>(menu, "mailNewCountTxt").text);
        }
    }

    [Fact]
    public void PKEntryPopsTheIronFaceOfferOnceAndShowsFreeEntries()
    {
        Fresh();
        GameServer.Instance.Request("RegistPlayer", Device, "Ann");
        InitPanelLogic menu = Start();
        // PK cannot be entered before the forced tutorial is finished.
        menu.Invoke_ShowPK();
        Assert.Equal(PANEL_NAME.INIT_PANEL, Panel);
        Singleton<UpgradeTutorial>.Instance.FinishForceTutorial(true);
        menu.Invoke_ShowPK();
        Assert.Equal(PANEL_NAME.PKENTERANCEPANEL, Panel);
        Assert.True(PopPackageLogic.m_pIns.IsShowPKIF);
        Assert.True(Obj("IronFacePackageTip").activeSelf);
        Assert.Equal(Singleton<VipRunningData>.Instance.FreeCountPKRoom1.ToString(), TestEnv.Field<UILabel[]>(PKEntrancePanelLogic.m_pIns, "freeCountTxt")[0].text);
    }
}
