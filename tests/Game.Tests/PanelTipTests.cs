using System;
using System.Collections.Generic;
using System.Reflection;
using GameLogicNew.RoleLogicNew;
using UnityEngine;
using Xunit;

public class PanelTipTests
{
    /// <summary>
    /// The purchase manager is reset as well, so Requests starts empty and Requests[0] is this
    /// test's first buy.
    /// </summary>
    static void Fresh()
    {
        TestEnv.Fresh();
        PGIAPManager.ResetForTest();
    }

    static bool Active(object o, string name) { return TestEnv.Field<GameObject>(o, name).activeSelf; }
    static string Text(object o, string name) { return TestEnv.Field<UILabel>(o, name).text; }
    static List<PayItem> Requests { get { return PGIAPManager.sharedInstance.Requests; } }
    static ChipCategory.HeroState Hero(int hero) { return GameRunningData.m_pIns.LoadedHeroInfoMap[hero].RoleRunningInfoObj.HeroState; }

    [Fact]
    public void OffersShowTheirStateAndAnUnpaidBuyGrantsNothing()
    {
        Fresh();
        // With false the tip shows its buy button with the finger guide and plays GetProp as its
        // only sound.
        Assert.True(PopPackageLogic.m_pIns.ShowIconFacePackage(false));
        IronFacePackageTip iron = PopPackageLogic.m_pIns.RegistTip<IronFacePackageTip>("IronFacePackageTip");
        GiftStrategyView view = iron.GetComponent<GiftStrategyView>();
        Assert.True(iron.gameObject.activeSelf);
        Assert.Equal("立即购买", Text(view, "strategyCBtnTxt"));
        Assert.True(Active(view, "buyBtnObj") && Active(view, "fingerGuidObj"));
        Assert.Equal(new[] { "GetProp" }, AudioSource.History);
        // Buying only records a request (name and price 6); nothing answers it as paid, so the
        // hero stays locked.
        iron.Invoke_BuyIronMan();
        Assert.Equal("IronFaceMan", Requests[0].name);
        Assert.Equal(6f, Requests[0].cash);
        Assert.Equal(ChipCategory.HeroState.HaveNot, Hero(HeroType.IronFaceMan));
        iron.Invoke_CloseIconFacePackage();
        Assert.False(iron.gameObject.activeSelf);

        // Popped by itself, the father's pack shows its discount text but no finger guide.
        Assert.True(PopPackageLogic.m_pIns.ShowMrRightPackage(true));
        MrRightPackageTip mr = PopPackageLogic.m_pIns.RegistTip<MrRightPackageTip>("MrRightPackageTip");
        Assert.Equal("特惠购买", Text(mr.GetComponent<GiftStrategyView>(), "strategyCBtnTxt"));
        Assert.False(Active(mr.GetComponent<GiftStrategyView>(), "fingerGuidObj"));
        mr.Invoke_BuyMrRightPackage();
        mr.Invoke_NextTimes();
        Assert.False(mr.gameObject.activeSelf);

        Assert.True(PopPackageLogic.m_pIns.ShowGoddesPackage(false));
        GoddesPackageTip goddess = PopPackageLogic.m_pIns.RegistTip<GoddesPackageTip>("GoddesPackageTip");
        goddess.Invoke_BuyGoddesPackage();
        goddess.Invoke_NextTimes();
        Assert.False(goddess.gameObject.activeSelf);

        // This tip has no Show call here and is made active directly.
        IronFaceDiscountTip discount = PopPackageLogic.m_pIns.RegistTip<IronFaceDiscountTip>("IronFaceDiscountTip");
        discount.gameObject.SetActive(true);
        discount.Invoke_BuyDisIronMan();
        discount.Invoke_CloseDiscountIconFacePackage();
        Assert.False(discount.gameObject.activeSelf);

        // Requests are kept in the order the buys were made.
        Assert.Equal(new[] { "IronFaceMan", "MrRightPackage", "GoddesPackage", "IronFaceManDiscount" }, Requests.ConvertAll(r => r.name));
        // The discount offer asks 2 against the full offer's 6.
        Assert.Equal(2f, Requests[3].cash);
        // No request was answered as paid, so none of the offers granted its hero.
        Assert.Equal(ChipCategory.HeroState.HaveNot, Hero(HeroType.BHFather));
        Assert.Equal(ChipCategory.HeroState.HaveNot, Hero(HeroType.BHMother));
        Assert.Equal(ChipCategory.HeroState.HaveNot, Hero(HeroType.IronFaceMan));
    }

    [Fact]
    public void ShopEntryOfItem9IsLogged()
    {
        Fresh();
        List<string> logs = new List<string>();
        Action<string, string> onLog = (kind, message) => logs.Add(kind + " " + message);
        // OnLog is static and outlives the test, so the handler is taken off again before the
        // asserts.
        Debug.OnLog += onLog;
        Assert.NotNull(QuestionPanelLogic.m_pIns);
        // One frame before the tip and two after Show(1), so whatever it logs over the next frames
        // is caught.
        Engine.Frame(0.1f);
        PopPackageLogic.m_pIns.RegistTip<MoreAnswerChanceTip>("MoreAnswerChanceTip").Show(1);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Debug.OnLog -= onLog;
        // Exactly one message, an error, and nothing else.
        Assert.Equal(new[] { "Error dsdsds:[2, 3]" }, logs);
    }

    [Fact]
    public void LimitActivityTipFillsRatesAndTwoWeeklyGroups()
    {
        Fresh();
        LimitActivityTip tip = PopPackageLogic.m_pIns.RegistTip<LimitActivityTip>("LimitActivityTip");
        tip.OpenLimitActivityTip(ActivityLogic.m_pIns);
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal("X1", Text(tip, "gemRateTxt"));
        Assert.Equal("X1", Text(tip, "coinRateTxt"));
        // Two periods a line: the first of each pair is followed by six spaces, the second by a
        // line break, so an odd last entry leaves the trailing spaces seen here.
        Assert.Equal("周一：12:00-14:00      周三：12:00-14:00\n周五：12:00-14:00      ", Text(tip, "weekPeriod1Txt"));
        Assert.Equal("周六：20:00-22:00      周日：20:00-22:00\n", Text(tip, "weekPeriod2Txt"));
        // Each changed value sits between colour tags, so only the text around the number is
        // checked.
        Assert.Contains("金币变为[-][e85d15]2[-]", Text(tip, "weekContent1Txt"));
        Assert.Contains("棒棒糖变为[-][e85d15]2[-]", Text(tip, "weekContent2Txt"));
        Assert.Contains("金币变为[-][e85d15]5[-]", Text(tip, "weekContent3Txt"));
        // Opening the tip plays the button sound and no other.
        Assert.Equal(new[] { "Button" }, AudioSource.History);
        tip.Invoke_CloseLimitActivityIntro();
        Assert.False(tip.gameObject.activeSelf);
    }

    [Fact]
    public void MailPopsDeleteReadMailsAndClose()
    {
        Fresh();
        Program.BuildScene();
        Engine.Run(1f);
        MailViewManager view = MailViewManager.m_pIns;
        MailPopTip pop = UILogic.m_pIns.GetPanel(PANEL_NAME.MAIL_PANEL).GetComponent<MailPopTip>();
        MailManager mails = Singleton<MailManager>.Instance;
        // Three mails; reading the first and the third leaves one unread, which the menu badge
        // shows.
        for (int i = 0; i < 3; i++) mails.ReceiveMail();
        // Reading on the mail panel brings the menu's badge down.
        view.Invoke_CheckMail(0);
        view.Invoke_CheckMail(2);
        Assert.Equal("1", Text(InitPanelLogic.m_pIns, "mailNewCountTxt"));
        Assert.False(Active(pop, "deleteAllReadPop"));
        pop.SetDeleteTipShow(true);
        // Deleting all read mails keeps only the unread one, updates the panel count to 1 and
        // closes the prompt.
        pop.Invoke_ConfirmDeleteAllCheckedMail();
        Assert.Equal(1, mails.MailCount);
        Assert.Equal("1", Text(view, "mailCountTxt"));
        Assert.False(Active(pop, "deleteAllReadPop"));
        Assert.Equal(new[] { "Button" }, AudioSource.History);

        pop.SetReceiveTipShow(true);
        Assert.True(Active(pop, "receiveAllAwardPop"));
        pop.Invoke_CloseAcceptAllSuccessPop();
        Assert.False(Active(pop, "receiveAllAwardPop"));
    }

    [Fact]
    public void SmallTipsShowTheirDataAndReachTheQuestionPanel()
    {
        Fresh();
        MaxLevelTip max = PopPackageLogic.m_pIns.RegistTip<MaxLevelTip>("MaxLevelTip");
        max.ShowMaxLevel(3, "IronFaceMan");
        // Index 3 of the eight role pictures is the only one shown.
        Assert.Equal(new[] { false, false, false, true, false, false, false, false }, Array.ConvertAll(max.rolePicArrObj, o => o.activeSelf));
        Assert.Equal("IronFaceMan", max.roleNameTxt.text);
        Assert.True(max.gameObject.activeSelf && max.maxLevelTween.enabled);
        max.Invoke_CloseMaxLevel();
        Assert.False(max.gameObject.activeSelf);

        MonthPackageTodayTip month = PopPackageLogic.m_pIns.RegistTip<MonthPackageTodayTip>("MonthPackageTodayTip");
        // Configuring fills the labels but does not show the tip; Show(true) does, and the four
        // numbers appear in the order given.
        month.ConfigCurMonthPackage(5, 25, 100, 3000);
        Assert.False(month.gameObject.activeSelf);
        month.Show(true);
        Assert.Equal("5 25 100 3000", string.Join(" ", month.text_hadGetMonthPackageDays.text, month.text_remainderDays.text, month.text_remainderCandys.text, month.text_remainderCoins.text));

        // The question panel, opened from the character panel.
        UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        CharacterPanelLogic character = CharacterPanelLogic.m_pIns;
        QuestionPanelLogic question = QuestionPanelLogic.m_pIns;
        // The character panel is pushed under the question panel, so leaving with No returns to
        // it.
        UILogic.m_pIns.BringIn(PANEL_NAME.QUESTION_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
        MoreAnswerChanceTip chance = PopPackageLogic.m_pIns.RegistTip<MoreAnswerChanceTip>("MoreAnswerChanceTip");
        // With 0 the purchase info shows and the button row drops to y -78; with 4 it hides and
        // the row sits at 0.
        chance.Show(0);
        Assert.True(Active(chance, "iapInfoObj"));
        Assert.Equal(-78f, TestEnv.Field<GameObject>(chance, "quesBtnParObj").transform.localPosition.y);
        chance.Invoke_MoreAnswerChanceYes();
        Assert.False(chance.gameObject.activeSelf);
        Assert.Equal("AnswerChance", Requests[0].name);
        // Yes only sends a purchase request; until it is paid no chance is added.
        Assert.Equal(0, question.BoughtAnswerChance);

        chance.Show(4);
        Assert.False(Active(chance, "iapInfoObj"));
        Assert.Equal(0f, TestEnv.Field<GameObject>(chance, "quesBtnParObj").transform.localPosition.y);
        chance.Invoke_MoreAnswerChancNo();
        Assert.Equal(PANEL_NAME.CHARACTER_PANEL, UILogic.m_pIns.CurPanelName);
        // No returns to the character panel and hides the question panel.
        Assert.True(character.gameObject.activeSelf && !question.gameObject.activeSelf);
    }

    [Fact]
    public void VipPanelShowsTheLevelBuysThroughBillingAndClosesBack()
    {
        Fresh();
        UILogic.m_pIns.RegistPanel(PANEL_NAME.CHARACTER_PANEL, "CharacterPanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        // As the character panel's VIP button opens it.
        UILogic.m_pIns.RegistPanel(PANEL_NAME.VIPSYSTEM_PANEL, "VIPInfoPannel");
        UILogic.m_pIns.BringIn(PANEL_NAME.VIPSYSTEM_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
        int closed = 0;
        VipSystemPanelLogic vip = VipSystemPanelLogic.m_pIns;
        // The callback counts closes: it must run once on closing and not again later.
        vip.OnEnter(() => closed++);

        // At level 0 opened from the character panel: gold logo, gold tip and level 1 counts.
        Assert.Equal("Icon_Gold Vip", vip.ViplevelLogoSprite.spriteName);
        Assert.Equal(new[] { "1", "1" }, Array.ConvertAll(vip.VipEverydayGetNums, l => l.text));
        Assert.True(vip.GoldVipTipObj.activeSelf && !vip.NomalTipObj.activeSelf);
        Assert.Equal(new[] { true, false, false, false }, Array.ConvertAll(vip.VIpEffect_Objs, o => o.activeSelf));
        Assert.Equal(new[] { true, false, false, false }, Array.ConvertAll(vip.VIpAward_Objs, o => o.activeSelf));
        Assert.Equal("黄金VIP", vip.BuyItemNameText.text);
        // The buy button shows; the new player's tutorial keeps the finger guide off.
        Assert.True(Active(vip.GetComponent<VipStrategyView>(), "buyBtnObj"));
        Assert.False(Active(vip.GetComponent<VipStrategyView>(), "fingerGuidObj"));

        vip.Invoke_Buy();
        Assert.Equal("VipPackage", Requests[0].name);
        // The first request is never answered, so the level stays 0.
        Assert.Equal(0, Singleton<VipRunningData>.Instance.CurVipLevel);
        // From here purchases are answered as paid: three buys take the level from 0 to 3.
        PGIAPManager.sharedInstance.AnswerPaidForTest(true);
        for (int i = 0; i < 3; i++) vip.Invoke_InVipInfoPannelBuy();
        Assert.Equal(3, Singleton<VipRunningData>.Instance.CurVipLevel);

        vip.Invoke_CloseVipinfoPanel();
        Assert.Equal(PANEL_NAME.CHARACTER_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.False(vip.gameObject.activeSelf);
        Assert.Equal(1, closed);

        // Reopened at the top level: diamond logo, normal tip, no price, and buying does nothing.
        UILogic.m_pIns.BringIn(PANEL_NAME.VIPSYSTEM_PANEL);
        Assert.Equal("Icon_Diamonds Vip", vip.ViplevelLogoSprite.spriteName);
        Assert.Equal(new[] { "3", "3" }, Array.ConvertAll(vip.VipEverydayGetNums, l => l.text));
        Assert.True(vip.NomalTipObj.activeSelf && !vip.GoldVipTipObj.activeSelf && vip.VIpEffect_Objs[3].activeSelf);
        Assert.False(vip.BtnDec_Text.gameObject.activeSelf || vip.BtnBg.enabled);
        Assert.False(Active(vip.GetComponent<VipStrategyView>(), "buyBtnObj"));
        vip.Invoke_Buy();
        // 1 unpaid plus 3 paid requests: the last Buy at maximum level sent none.
        Assert.Equal(4, Requests.Count);
        UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        // Leaving a panel reopened at the top level does not call the earlier close callback
        // again.
        Assert.Equal(1, closed);
    }

    [Fact]
    public void StartGameOffersTheLockedIronFaceOnceThenStartsOnClose()
    {
        Fresh();
        Program.BuildScene();
        CharacterPanelLogic character = CharacterPanelLogic.m_pIns;
        // The first press shows the locked-hero offer and holds the start.
        character.Invoke_StartGame();
        IronFacePackageTip iron = PopPackageLogic.m_pIns.RegistTip<IronFacePackageTip>("IronFacePackageTip");
        Assert.True(iron.gameObject.activeSelf && character.ShowNeedUnlockBeforeStartGame);
        Assert.NotEqual(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        // Closing the offer lets the start go on; the opening camera clip runs about three seconds
        // before the main panel comes up.
        iron.Invoke_CloseIconFacePackage();
        Assert.False(iron.gameObject.activeSelf || character.ShowNeedUnlockBeforeStartGame);
        Engine.Run(3.1f);
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.True(UILogic.m_pIns.GetPanel(PANEL_NAME.MAIN_PANEL).activeSelf);
    }

}
