using System.Reflection;
using GameLogicNew.RoleLogicNew;
using UnityEngine;
using Xunit;

public class ShowcaseAwardTests
{
    // The slot's item is set in the scene; here as the editor would.
    private static ShowcaseAwardItem slot(SHOWCASE_ITEM item)
    {
        GameObject go = TestEnv.Prefab("ShowcaseAwardItem");
        go.SetActive(false);
        ShowcaseAwardItem slot = go.GetComponent<ShowcaseAwardItem>();
        typeof(ShowcaseAwardItem).GetField("showcaseItem", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(slot, item);
        typeof(ShowcaseAwardItem).GetField("initCurShowCasenfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(slot, false);
        go.SetActive(true);
        slot.Refurbish(false);
        return slot;
    }

    [Fact]
    public void J23_AnUnlockedSlotPaysItsAwardOnceThenOpensItsOffer()
    {
        TestEnv.Fresh();
        new GameObject("CollectInfoManager").AddComponent<CollectInfoManager>();
        LocalInfoLogic.m_pIns.SetInt("TutorialEnable", 0);
        UILogic.m_pIns.RegistPanel(PANEL_NAME.CHOICELEVEL_PANEL, "LevelChoicePanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.CHOICELEVEL_PANEL);
        GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.BHFather].RoleRunningInfoObj.HeroState = ChipCategory.HeroState.Have;
        LevelRunningInfoManager.Instance.LevelProgress = 5;
        ShowcaseAwardItem item = slot(SHOWCASE_ITEM.TWO_DAD);
        Singleton<RoleGiftManager>.Instance.EnableFingerGuid = true;
        UISprite icon = SuitTests.field<UISprite[]>(item, "iconSpr")[0];
        GameObject bubble = SuitTests.field<GameObject>(item, "bubbleObj");
        GameObject finger = SuitTests.field<Animation>(item, "fingerGuidAnim").gameObject;
        Assert.Equal(Color.gray, icon.color);
        item.Invoke_Click();
        Assert.Empty(AudioSource.History);

        // Chapter 2 opens with the first star of level 5; the dialog's finger event refreshes it.
        LevelRunningInfoManager.Instance.LevelInfoMap[5] = new LevelRunningInfo { LevelStar = LevelLogic.STAR_TYPE.STAR_1 };
        DialogManager.m_pIns.IsFingerAnimShow = false;
        Assert.Equal(Color.white, icon.color);
        Assert.True(finger.activeSelf && bubble.activeSelf);

        item.Invoke_Click();
        Assert.Equal(333, LocalInfoLogic.m_pIns.GetInt("Gold", 0));
        Assert.Equal(1, LocalInfoLogic.m_pIns.GetInt("2_TWO_DADHaveAccept", 0));
        Assert.False(bubble.activeSelf);
        Assert.Equal(new[] { "GetAward", "Button" }, AudioSource.History);
        item.Invoke_Click();
        Assert.Equal(2, AudioSource.History.Count);

        Engine.Run(1.4f);
        SuitCharacterPanel suits = SuitCharacterPanel.m_pInstance;
        Assert.Equal((HeroType.BHFather, CLOTH_INDEX_TYPE.THIRD), (suits.PopHero, suits.PopSuit));
        Assert.False(finger.activeSelf);

        LocalInfoLogic.m_pIns.SetInt("UnlockSuit2", (int)CLOTH_INDEX_TYPE.THIRD);
        item.Invoke_Click();
        Assert.Equal(333, LocalInfoLogic.m_pIns.GetInt("Gold", 0));
        Assert.Equal(CLOTH_INDEX_TYPE.SECOND, suits.PopSuit);
        Assert.False(SuitTests.field<GameObject>(slot(SHOWCASE_ITEM.TWO_DAD), "bubbleObj").activeSelf);
    }

    [Fact]
    public void J23_LockedRolesAreOfferedBeforeTheirSuitsAndGemsArePaidAsGems()
    {
        TestEnv.Fresh();
        new GameObject("CollectInfoManager").AddComponent<CollectInfoManager>();
        LocalInfoLogic.m_pIns.SetInt("TutorialEnable", 0);
        LevelRunningInfoManager.Instance.LevelProgress = 31;
        ShowcaseAwardItem item = slot(SHOWCASE_ITEM.FIVE_MEIXIAN);
        item.Invoke_Click();
        Assert.Equal(1, LocalInfoLogic.m_pIns.GetInt("Gem", 0));
        Engine.Run(1.4f);
        Assert.Equal(HeroType.MeiXian, SuitCharacterPanel.m_pInstance.PopHero);
        Assert.True(SuitTests.field<GameObject>(SuitCharacterPanel.m_pInstance, "unlockNewRolePop").activeSelf);

        GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.MeiXian].RoleRunningInfoObj.HeroState = ChipCategory.HeroState.Have;
        item.Invoke_Click();
        Assert.Equal(CLOTH_INDEX_TYPE.FOURTH, SuitCharacterPanel.m_pInstance.PopSuit);
    }
}
