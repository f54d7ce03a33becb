using System.Linq;
using System.Reflection;
using GameLogicNew.RoleLogicNew;
using UnityEngine;
using Xunit;

public class SuitTests
{
    // The role's hero model, as the start scene's role loads it.
    private static CharacterPanelRolePossAnim heroModel(int role)
    {
        // The scene is built before the model is loaded onto the role.
        Program.BuildScene();
        RoleRunLogic.m_pIns.ModelLogicObj.LoadModel(RoleControl.m_pIns.transform, role);
        return RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel.GetComponent<CharacterPanelRolePossAnim>();
    }

    /// <summary>
    /// Poses are picked at random among clips, so a check passes if any of the given clips is
    /// playing.
    /// </summary>
    private static bool playing(Animation anim, params string[] clips)
    {
        return clips.Any(anim.IsPlaying);
    }

    [Fact]
    public void ModelPosesSpeaksAndBlinksOnTheCharacterPanelOnly()
    {
        TestEnv.Fresh();
        CharacterPanelRolePossAnim model = heroModel(HeroType.BHSon);
        UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        Animation anim = model.GetComponent<Animation>();
        ExpressionLogic face = model.GetComponent<ExpressionLogic>();
        Assert.True(anim.IsPlaying("Idle"));

        // At 3.6 s the mouth expression has changed, but no voice line has played yet.
        Engine.Run(3.6f);
        Assert.StartsWith("Mouth1_", face.CurMouth);
        Assert.Empty(AudioSource.History);

        // By 8.1 s in all, a joke pose plays with exactly one first-variant stand voice line.
        Engine.Run(4.5f);
        Assert.True(playing(anim, "Joke1", "Joke2"));
        Assert.Matches("^Stand[12]_1$", Assert.Single(AudioSource.History));

        // Away from the character panel, ten more seconds add no voice line.
        UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIN_PANEL, "MainPanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.MAIN_PANEL);
        Engine.Run(10f);
        Assert.Single(AudioSource.History);

        // Parent-child result: the loser falls, the winner poses and speaks; wings at max level.
        LocalInfoLogic.m_pIns.SetInt("RoleLevel1", GameRunningData.MAX_ROLE_LEVEL);
        // The son at maximum level shows his wing after losing. The father, at his saved level,
        // does not.
        model.SetQinZiFail(HeroType.BHSon, false);
        Assert.True(anim.IsPlaying("Fail"));
        Assert.True(model.Wing.activeSelf);
        model.SetQinZi(HeroType.BHFather, false);
        Assert.False(model.Wing.activeSelf);
        // Both flags let the parent-child result pose and speak off the character panel. The voice
        // line switches to the second variant.
        QinZiLogic.m_pIns.IsInQinZiMode = true;
        QinZiResultPanelLogic.m_pIns.InQinZiShowModel = true;
        Engine.Run(8.1f);
        Assert.True(playing(anim, "Joke1", "Joke2"));
        Assert.Matches("^Stand[12]_2$", AudioSource.History.Last());
    }

    [Fact]
    public void NpcWingsNeedLevel60PlusTheirSuitsUpgradeAndSpecialSuitsGetTheirOwnPoses()
    {
        TestEnv.Fresh();
        CharacterPanelRolePossAnim model = heroModel(HeroType.BHMother);
        UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        // At NPC level 75 the wing depends on the NPC's PK suit: it is hidden with the third suit
        // and shown with the second.
        PKLogic.m_pIns.NPCType = 3;
        PKLogic.m_pIns.CurNPCMap[3] = new PKCurNPC { NPCLevel = 75 };
        Singleton<GameRunningInfo>.Instance.PKClothIndexType4NPC = CLOTH_INDEX_TYPE.THIRD;
        model.SetQinZi(3, true);
        Assert.False(model.Wing.activeSelf);
        Singleton<GameRunningInfo>.Instance.PKClothIndexType4NPC = CLOTH_INDEX_TYPE.SECOND;
        model.SetQinZi(3, true);
        Assert.True(model.Wing.activeSelf);

        // The mother's fourth suit poses with Joke3/Joke4 and holds her weapon when she loses.
        LocalInfoLogic.m_pIns.SetInt("UnlockSuit3", (int)CLOTH_INDEX_TYPE.FOURTH);
        SuitManager.Instance.GetHeroSuitInfo(HeroType.BHMother).DressOneSuit(CLOTH_INDEX_TYPE.FOURTH);
        // The parent-child state is reset before the pose is re-rolled for the new suit.
        model.ResetQinZi();
        model.RandomChangePoss(model.m_Animation);
        Assert.True(playing(model.GetComponent<Animation>(), "Joke3", "Joke4"));
        model.SetQinZiFail(HeroType.BHMother, false);
        Assert.True(model.HeroSuitManagerObj.WeaponInHand.activeSelf);
    }

    [Fact]
    public void LanternsBuyTheGiftOnceAndTooFewOpenTheExchangePage()
    {
        TestEnv.Fresh();
        // With 11 lanterns and the spring gift at 8, 11 - 8 = 3 lanterns remain after one
        // exchange.
        GameRunningData.m_pIns.AcceptReward(STUDY_ITEM_TYPE.LANTERN, 11);
        CharacterPanelLogic.m_pIns.Invoke_EnterLanternShop();
        Assert.Equal(PANEL_NAME.LANTERNSHOPPANEL, UILogic.m_pIns.CurPanelName);
        LanternShopPanelLogic shop = UILogic.m_pIns.GetPanel(PANEL_NAME.LANTERNSHOPPANEL).GetComponent<LanternShopPanelLogic>();
        Assert.Equal("11", TestEnv.Field<UILabel>(shop, "lanternNum").text);
        Assert.False(TestEnv.Field<GameObject>(shop, "exPanel").activeSelf || TestEnv.Field<GameObject>(shop, "soldOutObj").activeSelf);

        GiftInLanternShop[] gifts = TestEnv.Field<GiftInLanternShop[]>(shop, "giftItems");
        Assert.Equal(new[] { "新春礼包", "金币袋", "糖果袋" }, gifts.Select(g => TestEnv.Field<UILabel>(g, "giftName").text));
        GiftInLanternShop gift = gifts[0];
        Assert.Equal(new[] { "x8", "新春礼包", "金币*500,糖果*5" }, new[] { "needLantern", "giftName", "giftDesc" }.Select(f => TestEnv.Field<UILabel>(gift, f).text));
        Assert.Equal("Gift_Spring", TestEnv.Field<UISprite>(gift, "giftIcon").spriteName);

        gift.Invoke_GiftExchange();
        Assert.Equal(500, LocalInfoLogic.m_pIns.GetInt("Gold", 0));
        Assert.Equal(5, LocalInfoLogic.m_pIns.GetInt("Gem", 0));
        // Gifts0 marks the spring gift as bought, which shows it as exchanged and sold out.
        Assert.Equal(1, LocalInfoLogic.m_pIns.GetInt("Gifts0", 0));
        Assert.True(TestEnv.Field<GameObject[]>(shop, "giftExchangedObj")[0].activeSelf);
        Assert.True(TestEnv.Field<GameObject>(shop, "soldOutObj").activeSelf);
        Assert.Equal("3", TestEnv.Field<UILabel>(shop, "lanternNum").text);

        // The gold bag adds 200 gold, taking the total from 500 to 700.
        gifts[1].Invoke_GiftExchange();
        Assert.Equal(700, LocalInfoLogic.m_pIns.GetInt("Gold", 0));
        // With no lanterns left, a further exchange opens the exchange page instead of buying.
        gift.Invoke_GiftExchange();
        Assert.True(TestEnv.Field<GameObject>(shop, "exPanel").activeSelf);
        Assert.Equal(0, GameRunningData.m_pIns.CollectionManager.PersistantCollectionMap[STUDY_ITEM_TYPE.LANTERN].ItemCount);
        // Entering the shop and the three exchange attempts each play one button sound.
        Assert.Equal(new[] { "Button", "Button", "Button", "Button" }, AudioSource.History);
    }

    [Fact]
    public void OneHpIsHealedPerNewLengthUnitAndReviveIsRefused()
    {
        TestEnv.Fresh();
        Program.BuildScene();
        SuitSkillLogic skill = SuitSkillLogic.m_pIns;
        RoleRunLogic.m_pIns.HP = 1;
        // A length of 0 heals nothing. Repeating length 1 heals only once, so HP only rises on a
        // new length.
        skill.UseSuitHealHPSkill(0);
        Assert.Equal(1, RoleRunLogic.m_pIns.HP);
        skill.UseSuitHealHPSkill(1);
        skill.UseSuitHealHPSkill(1);
        Assert.Equal(2, RoleRunLogic.m_pIns.HP);
        // Healing stops at MaxHP however large the length is.
        skill.UseSuitHealHPSkill(5);
        skill.UseSuitHealHPSkill(9);
        Assert.Equal(RoleRunLogic.m_pIns.MaxHP, RoleRunLogic.m_pIns.HP);
        Assert.False(skill.UseSuitReviveSkill());
    }
}
