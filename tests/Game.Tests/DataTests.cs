/*
 * Tests several data layers of the game. One test covers local key-value storage through
 * LocalInfoLogic. Another covers the lottery configuration, read from its table, together with the
 * PK lottery panel that draws from it. The others cover the lookup of suit textures by hero and
 * suit index, and VIP free counts that follow the stored VIP level and refill when the synced
 * server time reaches a new day.
 */
using System;
using GameLogicNew.RoleLogicNew;
using Xunit;

public class DataTests
{
    [Fact]
    public void LocalValuesAreReadBack()
    {
        TestEnv.Fresh();
        LocalInfoLogic.m_pIns.SetInt("Gold", 120);
        LocalInfoLogic.m_pIns.SetString("Name", "Dudu");
        LocalInfoLogic.m_pIns.SetFloat("Volume", 0.5f);
        Assert.Equal(120, LocalInfoLogic.m_pIns.GetInt("Gold", 0));
        Assert.Equal("Dudu", LocalInfoLogic.m_pIns.GetString("Name", ""));
        Assert.Equal(0.5f, LocalInfoLogic.m_pIns.GetFloat("Volume", 1f));
        LocalInfoLogic.m_pIns.DeleteKey("Gold");
        Assert.False(LocalInfoLogic.m_pIns.HasKey("Gold"));
        // Once the key is deleted, the getter falls back to the default it is given, 7 here.
        Assert.Equal(7, LocalInfoLogic.m_pIns.GetInt("Gold", 7));
    }

    [Fact]
    public void LotteryConfigIsParsedAndARollPicksItsItem()
    {
        TestEnv.Fresh();
        LotteryConfig config = new LotteryConfig();
        Assert.Equal(50, config.MaxCount);
        Assert.Equal(3, config.MaxLevel);
        Assert.Equal(60f, config.LevelInfoMap[2].CD);
        // PP and SP fall back to 1000 gold and 20 gems.
        Assert.Equal(new[] { 1000, 20 }, Array.ConvertAll(config.LevelInfoMap[3].PPArr, p => p.Value));
        Assert.Equal(CURRENCY_TYPE.GEM, config.LevelInfoMap[3].UCArr[0].CurrencyType);
        // 0.5, 0.3, 0.2 are stored as the bounds 0.5, 0.8, 1.0, shared by levels 1 and 2.
        Assert.Equal(0.8f, config.LotteryLevelProMap[2][LotteryItemType.Magnet], 4);
        // A roll is matched against the cumulative bounds. 0.5 sits exactly on the first bound and
        // gives Coin, 0.6 lies between 0.5 and 0.8 and gives Magnet, and 0.95 lies above 0.8 and
        // gives Gem. On level 3 a roll of 0.9 matches no item and gives None.
        Assert.Equal(LotteryItemType.Coin, config.DoLottery(1, 0.5f));
        Assert.Equal(LotteryItemType.Magnet, config.DoLottery(2, 0.6f));
        Assert.Equal(LotteryItemType.Gem, config.DoLottery(1, 0.95f));
        Assert.Equal(LotteryItemType.None, config.DoLottery(3, 0.9f));
        // The same item's description depends on the level: 5 gems at level 3 but 1 gem at level
        // 2.
        Assert.Equal("Gives 5 gems", config.LIConfigMap[LotteryItemType.Gem].GetDetailDesc(3));
        Assert.Equal("Gives 1 gems", config.LIConfigMap[LotteryItemType.Gem].GetDetailDesc(2));

        // The panel draws from its shown box: copper is level 1, gold level 3 (which may draw nothing).
        GameRunningData.m_pIns.RegistPKLottery();
        PKLotteryPanel panel = PKLotteryPanel.m_pIns;
        Func<string> shown = () => TestEnv.Field<UILabel>(panel, "lotteryItemNameTxt").text + ": " + TestEnv.Field<UILabel>(panel, "lotteryItemDescTxt").text;
        // Draws are random, so each box is drawn twenty times, and each result must be one that
        // box can give. For the gold box, ": " means both labels are empty, which is what it shows
        // when it draws nothing.
        for (int i = 0; i < 20; i++)
        {
            panel.Invoke_SwitchCuLottery();
            panel.Invoke_DoLottery();
            Assert.Contains(shown(), new[] { "Coins: Gives 100 coins", "Gems: Gives 1 gems", "Magnet: Pulls coins for 5 seconds" });
            panel.Invoke_SwitchAuLottery();
            panel.Invoke_DoLottery();
            Assert.Contains(shown(), new[] { "Coins: Gives 500 coins", "Gems: Gives 5 gems", ": " });
        }
    }

    [Fact]
    public void SuitTextureIsFoundByRoleAndSuit()
    {
        TestEnv.Fresh();
        SuitResourceManager manager = Singleton<SuitResourceManager>.Instance;
        Assert.Equal("Tex/BHFather_Suit1", manager.GetTexName(HeroType.BHFather, 1));
        Assert.Equal("Tex/IronFaceMan_Suit4", manager.GetTexName(HeroType.IronFaceMan, 4));
        // MeiXian has no entry for suit 2, so the lookup gives null rather than a default.
        Assert.Null(manager.GetSuitResourceInfo(HeroType.MeiXian, 2));
        // Every suit of a named hero in the suits table has its texture.
        foreach (Cloth cloth in CSVTools.LoadAndAnalyse<Cloth>("CSV/Cloth"))
            Assert.True(cloth.Hero > HeroType.XiaoMing || manager.GetSuitResourceInfo(cloth.Hero, ExMethod.GetSuitIndex(cloth.Suit)) != null);
    }

    [Fact]
    public void VipCountsComeFromTheLevelAndRefillOnANewDay()
    {
        TestEnv.Fresh();
        LocalInfoLogic.m_pIns.SetInt("CurVipLevel", 2);
        LocalInfoLogic.m_pIns.SetInt("FreeCountPKRoom1", 1);
        VipRunningData vip = Singleton<VipRunningData>.Instance;
        Assert.Equal(2, vip.CurVipLevel);
        // The stored values are read through the singleton: level 2, and one free entry left for
        // room 1.
        Assert.Equal(1, vip.GetcurRoomCount(1));

        // The first free entry uses up room 1's single count and the second is refused, so the
        // stored count falls to 0.
        Assert.True(vip.CanEnterPKRoomFree(1));
        Assert.False(vip.CanEnterPKRoomFree(1));
        // Room 5 gives -1 rather than a count.
        Assert.Equal(-1, vip.GetcurRoomCount(5));
        Assert.Equal(0, LocalInfoLogic.m_pIns.GetInt("FreeCountPKRoom1", -1));

        Singleton<ServerTimeManager>.Instance.SyncServerTime(new DateTime(2026, 3, 1, 23, 0, 0));
        // Both syncs fall on the same day, so no refill happens and room 1 stays at 0.
        Singleton<ServerTimeManager>.Instance.SyncServerTime(new DateTime(2026, 3, 1, 23, 59, 0));
        Assert.Equal(0, vip.GetcurRoomCount(1));
        // Passing midnight refills the counts from level 2: room 4 gets 2 entries and there are 2
        // free revives.
        Singleton<ServerTimeManager>.Instance.SyncServerTime(new DateTime(2026, 3, 2, 0, 1, 0));
        Assert.Equal(2, vip.GetcurRoomCount(4));
        Assert.Equal(2, vip.FreeReviveCount);

        // One step up from level 2 reaches the highest level, 3, which raises free revives to 3.
        vip.UpdateVipLevel();
        Assert.True(vip.IsMaxVipLevel);
        Assert.Equal(3, vip.FreeReviveCount);
        // A second step at the top leaves the stored level at 3.
        vip.UpdateVipLevel();
        Assert.Equal(3, LocalInfoLogic.m_pIns.GetInt("CurVipLevel", 0));
        Assert.Equal(2, Singleton<VipManager>.Instance.GetVipAward(vip.GetVipInfo()).Count);
    }
}
