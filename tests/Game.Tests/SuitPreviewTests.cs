using System;
using System.Linq;
using GameLogicNew.RoleLogicNew;
using UnityEngine;
using Xunit;

public class SuitPreviewTests
{
    /// <summary>
    /// Each test starts from TestEnv.Fresh so singleton and saved state from an earlier test cannot
    /// leak in.
    /// </summary>
    private static SuitPreviewLogic characterPanel()
    {
        TestEnv.Fresh();
        Program.BuildScene();
        UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        return SuitPreviewLogic.m_pIns;
    }

    [Fact]
    public void ALockedSuitShowsHowToGetItAndGoToGetLeadsToItsLevel()
    {
        SuitPreviewLogic preview = characterPanel();
        SuitButtonItem[] buttons = TestEnv.Field<SuitButtonItem[]>(preview, "suitButtonItem");
        // Before any unlock, every suit button carries its locked sprite.
        Assert.Equal(new[] { "Suit1_2_Lock", "Suit1_3_Lock", "Suit1_4_Lock" }, buttons.Select(b => b.GetComponent<UISprite>().spriteName));
        // No unlock box, condition box or purchase popup is open until a suit is clicked.
        Assert.False(preview.UnlockBoxObj.activeSelf || preview.UnlockIconFaceBoxObj.activeSelf || preview.SuitAccessConditionObj.activeSelf
            || TestEnv.Field<GameObject>(SuitCharacterPanel.m_pInstance, "buyNewSuitPop").activeSelf || TestEnv.Field<GameObject>(SuitCharacterPanel.m_pInstance, "unlockNewRolePop").activeSelf);
        SuitButtonItem button = buttons[1];
        // Clicking a locked suit shows how to get it, not the unlock box, and leaves the button
        // locked.
        button.Invoke_ClickSuitBtn();
        Assert.True(preview.SuitAccessConditionObj.activeSelf);
        Assert.False(preview.UnlockBoxObj.activeSelf);
        Assert.Equal("通过第12关", preview.SuitAccessConditionTxt.text);
        Assert.Equal(60, preview.SuitAccessConditionTxt.width);
        Assert.Equal("3000", preview.SuitCandyPriceNum.text);
        // A gold price uses the gold icon at height 27 on every currency icon. Candy prices use
        // height 33.
        Assert.All(preview.CurrencyIconLst, s => Assert.Equal(("Icon_Gold", 27), (s.spriteName, s.height)));
        Assert.Equal("Suit1_3_Lock", button.GetComponent<UISprite>().spriteName);

        // Level 12 is out of reach from level 10, and from 11 without its first star.
        LocalInfoLogic.m_pIns.SetInt("LevelProgress", 10);
        preview.Invoke_GoToGetCloth();
        Assert.True(PopPackageLogic.m_pIns.RegistTip<LevelNotGoTip>("LevelNotGoTip").gameObject.activeSelf);
        LocalInfoLogic.m_pIns.SetInt("LevelProgress", 11);
        preview.Invoke_GoToGetCloth();
        Assert.Equal(PANEL_NAME.CHARACTER_PANEL, UILogic.m_pIns.CurPanelName);

        // PK mode is switched on here to check that going to a level leaves PK and records it as
        // the last mode.
        LocalInfoLogic.m_pIns.SetInt("LevelStar11", (int)LevelLogic.STAR_TYPE.STAR_1);
        PKRunningLogic.m_pIns.BeInPKModel = true;
        preview.Invoke_GoToGetCloth();
        Assert.Equal(PANEL_NAME.LEVELINFO_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.True(LevelTargetManager.Instance.IsInLevelModel);
        Assert.False(PKRunningLogic.m_pIns.BeInPKModel);
        Assert.Equal(GAME_MODE.PK_MODE, GameModeControl.Instance.LastGameMode);
        Assert.Equal(12, LevelRoadConfigManager.Instance.CurLevelId);
        Assert.Equal(RoadType.ROAD_LEFT, SceneBuilder.m_pIns.FirstRoadType);
    }

    [Fact]
    public void GoToGetRoutesToPkLotteryLanternShopVipOrTheSuitOffer()
    {
        SuitPreviewLogic preview = characterPanel();
        // The PK route needs a synced server time and a registered account, as the next test
        // shows.
        Singleton<ServerTimeManager>.Instance.SyncServerTime(DateTime.Now);
        UserAccount.Instance.IsRegisted = true;
        preview.DressThisSuit(HeroType.BHSon, CLOTH_INDEX_TYPE.FOURTH);
        Assert.Equal(("20", "Icon_Candy", 33), (preview.SuitCandyPriceNum.text, preview.CurrencyIconLst[0].spriteName, preview.CurrencyIconLst[1].height));
        preview.Invoke_GoToGetCloth();
        Assert.Equal(PANEL_NAME.PKLOTTERY_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.Equal(1, PKLotteryPanel.m_pIns.CurLotteryBox);
        Assert.Contains("Lottery", AudioSource.History);

        // Return to the character panel before dressing the next suit.
        UILogic.m_pIns.BringLastPanelIn();
        preview.DressThisSuit(HeroType.BHSon, CLOTH_INDEX_TYPE.SECOND);
        Assert.True(preview.SuitAccessUseLantObj.activeSelf);
        // A lantern suit shows its lantern count and leaves the condition text empty.
        Assert.Equal(("30", ""), (preview.SuitAccessUseLantTxt.text, preview.SuitAccessConditionTxt.text));
        preview.Invoke_GoToGetCloth();
        Assert.Equal(PANEL_NAME.LANTERNSHOPPANEL, UILogic.m_pIns.CurPanelName);

        UILogic.m_pIns.BringLastPanelIn();
        preview.DressThisSuit(HeroType.BHFather, CLOTH_INDEX_TYPE.THIRD);
        preview.Invoke_GoToGetCloth();
        Assert.Equal(PANEL_NAME.VIPSYSTEM_PANEL, UILogic.m_pIns.CurPanelName);

        // An owned father buys his fourth suit directly; otherwise its package is offered.
        UILogic.m_pIns.BringLastPanelIn();
        preview.DressThisSuit(HeroType.BHFather, CLOTH_INDEX_TYPE.FOURTH);
        Assert.Equal("男神礼包", preview.SuitAccessConditionTxt.text);
        preview.Invoke_GoToGetCloth();
        Assert.True(PopPackageLogic.m_pIns.RegistTip<MrRightPackageTip>("MrRightPackageTip").gameObject.activeSelf);
        // The hero state is read when the suit is dressed, so the suit is dressed again to refresh
        // the text and route.
        GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.BHFather].RoleRunningInfoObj.HeroState = ChipCategory.HeroState.Have;
        preview.DressThisSuit(HeroType.BHFather, CLOTH_INDEX_TYPE.FOURTH);
        Assert.Equal("直接购买", preview.SuitAccessConditionTxt.text);
        preview.Invoke_GoToGetCloth();
        SuitCharacterPanel suits = SuitCharacterPanel.m_pInstance;
        Assert.True(TestEnv.Field<GameObject>(suits, "buyNewSuitPop").activeSelf);
        Assert.Equal("50", TestEnv.Field<UILabel>(suits, "buyNewSuitPrice").text);
    }

    [Fact]
    public void PkNeedsTheContestOpenAndAnAccountAndAFullBoxAsksFirst()
    {
        SuitPreviewLogic preview = characterPanel();
        // Without a synced server time the PK request fails and the panel stays.
        preview.DressThisSuit(HeroType.BHMother, CLOTH_INDEX_TYPE.THIRD);
        preview.Invoke_GoToGetCloth();
        Assert.NotNull(PopPackageLogic.m_pIns.RequestFailText);
        Assert.Equal(PANEL_NAME.CHARACTER_PANEL, UILogic.m_pIns.CurPanelName);

        // With the time synced but no account, registration opens and leads on to the PK entrance.
        Singleton<ServerTimeManager>.Instance.SyncServerTime(DateTime.Now);
        preview.Invoke_GoToGetCloth();
        Assert.Equal(PANEL_NAME.REGIST_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.Equal(PANEL_NAME.PKENTERANCEPANEL, RegistPanel.m_pIns.NextPanel);

        UILogic.m_pIns.BringLastPanelIn();
        // With the box count at its maximum, the level choice stays hidden behind the full-box
        // warning.
        LocalInfoLogic.m_pIns.SetInt("BoxCount", BoxRunningInfo.MAX_BOX_COUNT);
        LocalInfoLogic.m_pIns.SetInt("LevelProgress", 3);
        preview.DressThisSuit(HeroType.BHMother, CLOTH_INDEX_TYPE.SECOND);
        preview.Invoke_GoToGetCloth();
        LevelChoicePanelLogic choice = LevelChoicePanelLogic.m_pIns;
        Assert.False(choice.gameObject.activeSelf);
        Assert.True(TestEnv.Field<FullBoxWarningTip>(choice, "fullBoxTip").gameObject.activeSelf);
        Assert.Equal(PANEL_NAME.CHARACTER_PANEL, UILogic.m_pIns.CurPanelName);
    }

    [Fact]
    public void AnUnlockedSuitOfAnOwnedHeroIsWornByTheRunningModel()
    {
        SuitPreviewLogic preview = characterPanel();
        HeroSuitManager running = RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel.GetComponent<HeroSuitManager>();
        // This saved key is what unlocks the suit on the first button. The click then dresses it
        // rather than showing a condition.
        LocalInfoLogic.m_pIns.SetInt("UnlockSuit1", (int)CLOTH_INDEX_TYPE.SECOND);
        TestEnv.Field<SuitButtonItem[]>(preview, "suitButtonItem")[0].Invoke_ClickSuitBtn();
        Assert.False(preview.SuitAccessConditionObj.activeSelf);
        Assert.Equal(CLOTH_INDEX_TYPE.SECOND, running.CurSuit);
        // Dressing changes the running model, its render texture and the shown-suit map together.
        Assert.Equal("Tex/BHSon_Suit2", RoleRunLogic.m_pIns.ModelLogicObj.RenderTexName);
        Assert.Equal(CLOTH_INDEX_TYPE.SECOND, CharacterManager.m_pIns.ShowSuitMap[HeroType.BHSon]);
        Assert.Equal("Suit1_2", TestEnv.Field<SuitButtonItem[]>(preview, "suitButtonItem")[0].GetComponent<UISprite>().spriteName);
    }
}
