/*
 * Opens the level-choice panel with a saved level progress and clicks one showcase slot to check
 * its award flow. A locked slot is grey and silent, and a level star unlocks it and shows its
 * bubble. The first click pays the award once, and later clicks open the suit or role purchase
 * offer over the panel, priced by what is already unlocked.
 */
using GameLogicNew.RoleLogicNew;
using UnityEngine;
using Xunit;

public class ShowcaseAwardTests
{
    // The level-choice panel's slot of the item, opened with the level progress saved.
    private static ShowcaseAwardItem slot(SHOWCASE_ITEM item, int progress)
    {
        TestEnv.Fresh();
        LocalInfoLogic.m_pIns.SetInt("TutorialEnable", 0);
        LocalInfoLogic.m_pIns.SetInt("LevelProgress", progress);
        Program.BuildScene();
        UILogic.m_pIns.RegistPanel(PANEL_NAME.CHOICELEVEL_PANEL, "LevelChoicePanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.CHOICELEVEL_PANEL);
        // The slot is taken from the panel's private showcase array at the index of the enum
        // value.
        return TestEnv.Field<ShowcaseAwardItem[]>(LevelChoicePanelLogic.m_pIns, "showcaseItems")[(int)item];
    }

    [Fact]
    public void AnUnlockedSlotPaysItsAwardOnceThenOpensItsOffer()
    {
        ShowcaseAwardItem item = slot(SHOWCASE_ITEM.TWO_DAD, 5);
        GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.BHFather].RoleRunningInfoObj.HeroState = ChipCategory.HeroState.Have;
        UISprite icon = TestEnv.Field<UISprite[]>(item, "iconSpr")[0];
        GameObject bubble = TestEnv.Field<GameObject>(item, "bubbleObj");
        GameObject finger = TestEnv.Field<Animation>(item, "fingerGuidAnim").gameObject;
        // While the slot is locked, its icon is grey and a click plays no sound.
        Assert.Equal(Color.gray, icon.color);
        item.Invoke_Click();
        Assert.Empty(AudioSource.History);

        // Chapter 2 opens with the first star of level 5; the dialog's finger event refreshes it.
        LocalInfoLogic.m_pIns.SetInt("LevelStar5", (int)LevelLogic.STAR_TYPE.STAR_1);
        DialogManager.m_pIns.IsFingerAnimShow = false;
        Assert.Equal(Color.white, icon.color);
        Assert.True(bubble.activeSelf);
        Assert.Equal(1, LocalInfoLogic.m_pIns.GetInt("FirstShowFingerGuide", 0));

        item.Invoke_Click();
        // The first click pays 333 gold, saves the slot's accepted key, hides the bubble, and
        // plays the award sound then the button sound. A second click plays nothing.
        Assert.Equal(333, LocalInfoLogic.m_pIns.GetInt("Gold", 0));
        Assert.Equal(1, LocalInfoLogic.m_pIns.GetInt("2_TWO_DADHaveAccept", 0));
        Assert.False(bubble.activeSelf);
        Assert.Equal(new[] { "GetAward", "Button" }, AudioSource.History);
        item.Invoke_Click();
        Assert.Equal(2, AudioSource.History.Count);

        // After 1.4 s the suit offer stands over the level choice. Closing it hides the offer and
        // the finger guide.
        Engine.Run(1.4f);
        SuitCharacterPanel suits = SuitCharacterPanel.m_pInstance;
        UILabel price = TestEnv.Field<UILabel>(suits, "buyNewSuitPrice");
        Assert.Equal("40", price.text); // the father's third suit
        Assert.True(price.gameObject.activeInHierarchy); // over the level choice
        suits.Invoke_CloseBuyNewSuitPop();
        Assert.False(price.gameObject.activeInHierarchy);
        Assert.False(finger.activeSelf);

        // With the third suit unlocked, the offer drops to 30 and no gold is paid again.
        LocalInfoLogic.m_pIns.SetInt("UnlockSuit2", (int)CLOTH_INDEX_TYPE.THIRD);
        item.Invoke_Click();
        Assert.Equal(333, LocalInfoLogic.m_pIns.GetInt("Gold", 0));
        Assert.Equal("30", price.text); // his second
    }

    [Fact]
    public void LockedRolesAreOfferedBeforeTheirSuitsAndGemsArePaidAsGems()
    {
        // MeiXian is not owned, so the click pays 1 gem and, after 1.4 s, shows the unlock-role
        // pop. Once she is owned, the click offers a suit at 55 instead.
        ShowcaseAwardItem item = slot(SHOWCASE_ITEM.FIVE_MEIXIAN, 31);
        item.Invoke_Click();
        Assert.Equal(1, LocalInfoLogic.m_pIns.GetInt("Gem", 0));
        Engine.Run(1.4f);
        Assert.True(TestEnv.Field<GameObject>(SuitCharacterPanel.m_pInstance, "unlockNewRolePop").activeSelf);

        GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.MeiXian].RoleRunningInfoObj.HeroState = ChipCategory.HeroState.Have;
        item.Invoke_Click();
        Assert.Equal("55", TestEnv.Field<UILabel>(SuitCharacterPanel.m_pInstance, "buyNewSuitPrice").text); // her fourth suit
    }
}
