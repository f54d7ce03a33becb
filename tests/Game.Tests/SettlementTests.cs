/*
 * Plays runs to their end through GameUIController.ComputeScore and checks what the finish panel
 * shows, saves and allows. The checks cover currency and best scores, the exit lock and its timed
 * effects, the doubling at maximum role level, the tutorial and PK exceptions, score sharing with
 * its daily gem reward, parent-child rounds, the local rank rise and the level time-up failure.
 * StartRun resets the environment, the purchase manager and the game server, then starts a run.
 * EndRun writes a run's totals into the current statistics before settling. Facts that need a
 * second run restart from the panel once its exit unlocks. Saved values are read back from
 * LocalInfoLogic and played sounds from AudioSource.History.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The end of a run on the finish panel, score sharing and the level time-up tip.
/// </summary>
public class SettlementTests
{
    /// <summary>
    /// Reads a saved integer, giving 0 when the key was never written.
    /// </summary>
    static int Saved(string key) { return LocalInfoLogic.m_pIns.GetInt(key, 0); }

    /// <summary>
    /// Counts how often a sound name has played so far in the fact, so a later count shows whether
    /// a sound was repeated.
    /// </summary>
    static int Sounds(string name) { return AudioSource.History.Count(s => s == name); }

    // A fresh game with the scene's role and collector; a run started as the game starts one.
    internal static CurStatistics StartRun()
    {
        TestEnv.Fresh();
        PGIAPManager.ResetForTest();
        GameServer.ResetForTest();
        GameServer.Instance.SetReachableForTest(false); // no server time: no activity period runs
        // Passing true marks the forced upgrade tutorial as done. The tutorial fact passes false
        // afterwards to get the tutorial behaviour.
        Singleton<UpgradeTutorial>.Instance.FinishForceTutorial(true);
        GameRunningData.m_pIns.InitArchiveLogic();
        Program.BuildScene();
        GameUIController.m_pIns._invoke_StartGame();
        return RoleRunLogic.m_pIns.CurStatisticsInfo;
    }

    internal static FinishPanelLogic EndRun(int gold, int gem, int score, float length = 0f)
    {
        CurStatistics run = RoleRunLogic.m_pIns.CurStatisticsInfo;
        run.Gold = gold;
        run.Gem = gem;
        run.Score = score;
        run.Length = length;
        // ComputeScore(true) settles the run with the values just written, and the finish panel is
        // in afterwards.
        GameUIController.m_pIns.ComputeScore(true);
        return FinishPanelLogic.m_pIns;
    }

    [Fact]
    public void RunIsSettledOnTheFinishPanel()
    {
        CurStatistics run = StartRun();
        FinishPanelLogic fp = FinishPanelLogic.m_pIns;
        // The distance and kill labels follow the run's statistics before the run ends. A length
        // of 321.7 shows as 321, cut down rather than rounded.
        run.Length = 321.7f;
        run.MonsterKill = 4;
        Assert.Equal("321", fp.DistanceText.text);
        Assert.Equal("4", fp.GhostKillText.text);
        // The score buffs add up, so 0.5 + 0.25 shows as 75%, and a coin buff of 0.5 shows as 50%.
        fp.SetEachScoreBuffValue(0.5f, 0.25f, 0f, 0f, 0f);
        fp.SetEachCoinBuffValue(0.5f, 0f, 0f, 0f);
        EndRun(120, 3, 500);
        Assert.Equal("120", fp.CoinNumText.text);
        Assert.Equal("3", fp.JewelNumText.text);
        Assert.Equal(PANEL_NAME.FINISH_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.Equal("75%", fp.ScoreBuffNumber.text);
        Assert.Equal("50%", fp.CoinBuffNumber.text);
        // No multiplier: the run's currency is saved at once.
        Assert.Equal(120, Saved("Gold"));
        Assert.Equal(3, Saved("Gem"));
        // A first run is the all-time best, stored and shown as the new record, and today's best.
        Assert.True(fp.toDayBestScore);
        Assert.True(fp.newHisRecord);
        Assert.Equal(500, Saved("SingleScore"));
        Assert.Equal(500, Saved("TodayGameScore"));
        Assert.Equal("历史最高分500", fp.text_highRecord.text);
        Assert.Equal("Text_The highest", fp.pic_theResults.spriteName);
        Assert.Equal("TUTORIAL_ATLAS", fp.pic_theResults.atlas.name);

        // Locked until the exit unlocks.
        fp.Invoke_RestartGame();
        Assert.Equal(PANEL_NAME.FINISH_PANEL, UILogic.m_pIns.CurPanelName);
        // The total-score effect appears between 1.4 s and 1.6 s and shows the total 500. The exit
        // unlocks between 1.6 s and 2.1 s.
        Engine.Run(1.4f);
        Assert.False(fp.ScoreEffectAnim.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(fp.ScoreEffectAnim.gameObject.activeSelf);
        Assert.Equal("500", fp.TotalScoreText.text);
        Assert.False(fp.CouldExitFinishPanel);
        Engine.Run(0.5f);
        Assert.True(fp.CouldExitFinishPanel);
        // Three fireworks, each gone a second later.
        Assert.Equal(3, Sounds("FireWork"));
        // Two more seconds add no firework sound and leave no settle effect object behind.
        Engine.Run(2f);
        Assert.Equal(3, Sounds("FireWork"));
        Assert.DoesNotContain(Engine.AllObjects, o => o.name.StartsWith("EFFECT_SETTLE"));

        // Once the exit is unlocked, restart reaches the main panel. The single Button sound shows
        // that the earlier locked press played none.
        fp.Invoke_RestartGame();
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.Equal(1, Sounds("Button"));
    }

    [Fact]
    public void MaxLevelDoublesTheSavedCurrencyOnce()
    {
        StartRun();
        // At maximum role level nothing is saved at settlement. Within 3 s both counts show X2 and
        // are saved doubled, 100 to 200 gold and 5 to 10 gems. Another 3 s leaves gold at 200, so
        // the doubling happens once.
        LocalInfoLogic.m_pIns.SetInt("RoleLevel1", GameRunningData.MAX_ROLE_LEVEL);
        FinishPanelLogic fp = EndRun(100, 5, 50);
        Assert.Equal(0, Saved("Gold"));
        Engine.Run(3f);
        Assert.Equal("X2", fp.GemAddition_lab.text);
        Assert.Equal("X2", fp.CoinAddition_lab.text);
        Assert.Equal(200, Saved("Gold"));
        Assert.Equal(10, Saved("Gem"));
        Engine.Run(3f);
        Assert.Equal(200, Saved("Gold"));
    }

    [Fact]
    public void TutorialAndPKRunsSkipTheSettlement()
    {
        StartRun();
        // With the forced tutorial unfinished, the exit is open at once, yet restarting keeps the
        // finish panel in.
        Singleton<UpgradeTutorial>.Instance.FinishForceTutorial(false);
        FinishPanelLogic fp = EndRun(100, 5, 50);
        Assert.True(fp.CouldExitFinishPanel);
        fp.Invoke_RestartGame();
        Assert.Equal(PANEL_NAME.FINISH_PANEL, UILogic.m_pIns.CurPanelName);

        StartRun();
        // In PK mode the exit is open at once. Even after 3 s no gold or best score is saved and
        // no record is flagged.
        PKRunningLogic.m_pIns.BeInPKModel = true;
        fp = EndRun(100, 5, 50);
        Assert.True(fp.CouldExitFinishPanel);
        Engine.Run(3f);
        Assert.Equal(0, Saved("Gold"));
        Assert.Equal(0, Saved("SingleScore"));
        Assert.False(fp.newHisRecord);
    }

    [Fact]
    public void ShareSuccessGivesTwoGemsOnceADay()
    {
        StartRun();
        FinishPanelLogic fp = EndRun(0, 0, 10);
        Assert.True(fp.ShareAwardTipObj.activeSelf);
        // A failed share pays nothing. The first success pays 2 gems, hides the share offer and
        // shows the award tip. A second success pays nothing more.
        fp.OnSharedCallback("FAIL");
        Assert.Equal(0, Saved("Gem"));
        fp.OnSharedCallback("SUCCESS:WEIXIN");
        Assert.Equal(2, Saved("Gem"));
        Assert.False(fp.ShareAwardTipObj.activeSelf);
        Assert.True(PopPackageLogic.m_pIns.RegistTip<ShareSuccessAwardTip>("ShareSuccessAwardTip").gameObject.activeSelf);
        fp.OnSharedCallback("SUCCESS:WEIXIN");
        Assert.Equal(2, Saved("Gem"));
    }

    [Fact]
    public void ShareTipPlacesButtonsFromTheShareCode()
    {
        StartRun();
        FinishPanelLogic fp = EndRun(0, 0, 800);
        fp.ShareCodeInit("22");
        fp.Invoke_Share();
        HighScoreShareTip tip = PopPackageLogic.m_pIns.RegistTip<HighScoreShareTip>("HighScoreShareTip");
        Assert.True(tip.gameObject.activeSelf);
        // 22 = bits 1, 2 and 4: WX, PYQ and QZONE, packed from the left.
        GameObject[] btns = TestEnv.Field<GameObject[]>(tip, "shareBtnArr");
        Assert.Equal(new[] { true, true, false, true, false }, btns.Select(b => b.activeSelf).ToArray());
        // The three shown buttons sit left to right from x -157 in steps of 102, so hidden buttons
        // leave no gaps.
        Assert.Equal(new[] { -157f, -55f, 47f }, new[] { 0, 1, 3 }.Select(i => btns[i].transform.localPosition.x).ToArray());
        GameObject[] titles = TestEnv.Field<GameObject[]>(tip, "titleShareParObj");
        Assert.True(titles[2].activeSelf && !titles[0].activeSelf && !titles[1].activeSelf); // a new record
        Assert.Equal("800", TestEnv.Field<UILabel>(tip, "highScoreTxt").text);
        Assert.True(TestEnv.Field<GameObject[]>(tip, "sharePanelRoleIconArr")[0].activeSelf);
        tip.Invoke_ShareQZONE();
        // The share SDK's answer pays the share reward.
        Assert.Equal(("QZONE", 2), (SocialShare.Posts.Last(), Saved("Gem")));
        tip.Invoke_CloseSharePanel();
        Assert.False(tip.gameObject.activeSelf);

        // A run below the best that is not today's best shows the single-run title.
        LocalInfoLogic.m_pIns.SetInt("TodayGameScore", 900);
        StartRunAgain(300);
        fp.Invoke_Share();
        Assert.True(titles[0].activeSelf && !titles[1].activeSelf && !titles[2].activeSelf);

        // Parent-child: the notice, no score and the tip left for the caller to show.
        tip.Hide();
        QinZiLogic.m_pIns.IsInQinZiMode = true;
        fp.Invoke_Share();
        Assert.True(TestEnv.Field<GameObject>(tip, "qzADObj").activeSelf);
        Assert.False(TestEnv.Field<UILabel>(tip, "highScoreTxt").gameObject.activeSelf);
        Assert.False(tip.gameObject.activeSelf);
    }

    /// <summary>
    /// Waits 2 s so the finish panel's exit has unlocked, restarts from it, and settles a new run
    /// with the given score.
    /// </summary>
    static void StartRunAgain(int score)
    {
        Engine.Run(2f);
        FinishPanelLogic.m_pIns.Invoke_RestartGame();
        EndRun(0, 0, score);
    }

    [Fact]
    public void TimeUpFailsTheLevel()
    {
        TestEnv.Fresh();
        Program.BuildScene();
        // A registered pooled object shows that failing the level clears the pool: afterwards the
        // object is destroyed and compares as false.
        GameObject pooled = new GameObject("Spawned");
        PoolManager.Instance.Regist(pooled);
        Assert.NotNull(MainPanelLogic.m_pIns);
        LevelTimeUpTip tip = PopPackageLogic.m_pIns.RegistTip<LevelTimeUpTip>("LevelTimeUpTip");
        // Showing the tip with 30 fills its time label and saves the lose-tutorial flag as 1.
        tip.Show(30);
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal("30秒", TestEnv.Field<UILabel>(tip, "timeTxt").text);
        Assert.Equal(1, Saved("LevelLoseTutorial"));
        // OK brings in the level finish panel one frame later with its lose view. It also counts
        // one failure, hides the tip and plays one button sound.
        tip.Invoke_OK();
        Engine.Frame(0.03f);
        Assert.Equal(PANEL_NAME.LEVELFINISH_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.True(TestEnv.Field<GameObject>(LevelFinishPanel.m_pIns, "loseObj").activeSelf);
        Assert.Equal("闯关失败", TestEnv.Field<UILabel>(LevelFinishPanel.m_pIns, "resultTxt").text);
        Assert.Equal(1, Saved("LevelFailTimes"));
        Assert.False(tip.gameObject.activeSelf);
        Assert.False(pooled);
        Assert.Equal(1, Sounds("Button"));
    }
}

/// <summary>
/// Settlement rules that span a day change, a parent-child contest, the local rank and the finish
/// panel's other buttons, each built on SettlementTests.StartRun and EndRun.
/// </summary>
public class SettlementRuleTests
{
    [Fact]
    public void AnswerOnALaterDateStartsTheDayAgainAndARunInAnActivityPeriodIsAwarded()
    {
        SettlementTests.StartRun();
        Assert.False(GameRunningData.m_pIns.m_bIsActivityAwared);
        Engine.Run(0.3f); // the start's offline requests fail
        // The stored day values are set before a server time on a later day arrives. The sync then
        // clears today's best and the share-award flag to 0.
        LocalInfoLogic.m_pIns.SetString("LastServerDate", "20260306");
        LocalInfoLogic.m_pIns.SetInt("TodayGameScore", 900);
        LocalInfoLogic.m_pIns.SetInt("TodayShareAwardGet", 1);
        ServerTimeManager time = Singleton<ServerTimeManager>.Instance;
        time.SyncServerTime(new System.DateTime(2026, 3, 7, 20, 30, 0));
        Assert.Equal((0, 0), (LocalInfoLogic.m_pIns.GetInt("TodayGameScore", 0), LocalInfoLogic.m_pIns.GetInt("TodayShareAwardGet", 0)));
        // Server time then advances with the simulated clock, one minute for one 60 s frame. A run
        // started inside the activity period sets the awarded flag, which was false after the
        // offline start.
        Engine.Frame(60f);
        Assert.Equal(new System.DateTime(2026, 3, 7, 20, 31, 0), time.CurServerTime);
        GameUIController.m_pIns._invoke_StartGame();
        Assert.True(GameRunningData.m_pIns.m_bIsActivityAwared);
    }

    [Fact]
    public void ParentChildPlaysTwoRoundsForTheGoal()
    {
        SettlementTests.StartRun();
        QinZiLogic.m_pIns.IsInQinZiMode = true;
        // With the more-coins goal, the finish panel shows the round's gold of 40 as the total and
        // records it as the round's result; the score of 999 is not used.
        QinZiLogic.m_pIns.ChildInfo.CurGoal = QinZiGameTarget.MORECOINS;
        FinishPanelLogic fp = SettlementTests.EndRun(40, 0, 999);
        Assert.Equal("本局金币", fp.text_highRecord.text);
        Assert.Equal("40", fp.TotalScoreText.text);
        Assert.Equal(40, QinZiLogic.m_pIns.CurrentGameResult);
        // No sharing and no bests in this mode.
        Assert.False(fp.SharaBtnObj.activeSelf);
        Assert.Equal(0, GameRunningData.m_pIns.SingleStatisticsInfo.Score);

        // Continuing after round one goes to the parent-child panel for round 2.
        fp.Invoke_QinZiContinue();
        Assert.Equal(PANEL_NAME.QINZI_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.Equal(2, QinZiLogic.m_pIns.CurrentGameNum);
        GameUIController.m_pIns._invoke_StartGame();
        Engine.Run(3f); // the opening clip brings in the run's panel
        // IsExceedSilver compares the running gold with round one's 40: 30 is not above it and 41
        // is.
        RoleRunLogic.m_pIns.CurStatisticsInfo.Gold = 30;
        Assert.False(QinZiLogic.m_pIns.IsExceedSilver);
        RoleRunLogic.m_pIns.CurStatisticsInfo.Gold = 41;
        Assert.True(QinZiLogic.m_pIns.IsExceedSilver);
        SettlementTests.EndRun(41, 0, 0);
        // Continuing after round two goes to the result panel with FinallyWinner set to 2.
        fp.Invoke_QinZiContinue();
        Assert.Equal(PANEL_NAME.QINZIRESULT_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.Equal(2, QinZiLogic.m_pIns.FinallyWinner);
        // Round two won: the hero model poses and speaks as the winner; leaving ends the show.
        Engine.Run(8.1f);
        // After about 8 s, the last sound played is one of the Stand1_ or Stand2_ lines.
        Assert.Matches("^Stand[12]_", AudioSource.History.Last());
        UILogic.m_pIns.BringIn(PANEL_NAME.INIT_PANEL);
        Assert.False(QinZiResultPanelLogic.m_pIns.InQinZiShowModel);
        // The next contest starts again at round one.
        QinZiPanelLogic.m_pIns.Invoke_StartQinZi();
        Assert.False(QinZiLogic.m_pIns.QinZiHaveFinishTwoGame() || QinZiLogic.m_pIns.CurrentGameNum == 2);
    }

    [Fact]
    public void ARiseInTheLocalRankIsShownBeforeTheNextRun()
    {
        SettlementTests.StartRun();
        // 6000 passes three of the five rivals: from sixth to third.
        FinishPanelLogic fp = SettlementTests.EndRun(0, 0, 6000);
        // The rise sets ForceSeeRank. After the exit unlocks, the restart goes to the rank panel
        // first and clears the flag, and returning goes back to the finish panel.
        Assert.True(RankLogic.m_pIns.ForceSeeRank);
        Engine.Run(2f);
        fp.Invoke_RestartGame();
        Assert.Equal(PANEL_NAME.RANK_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.False(RankLogic.m_pIns.ForceSeeRank);
        RankPanelLogic.m_pIns.Invoke_Return();
        Assert.Equal(PANEL_NAME.FINISH_PANEL, UILogic.m_pIns.CurPanelName);

        // A lower run keeps the best, is not today's best and does not move the rank.
        fp.Invoke_RestartGame();
        Assert.Equal(PANEL_NAME.MAIN_PANEL, UILogic.m_pIns.CurPanelName);
        SettlementTests.EndRun(0, 0, 3000);
        Assert.False(fp.toDayBestScore);
        Assert.False(RankLogic.m_pIns.ForceSeeRank);
        Assert.Equal("历史最高分6000", fp.text_highRecord.text);
        Assert.Equal(6000, LocalInfoLogic.m_pIns.GetInt("SingleScore", 0));
    }

    [Fact]
    public void FinishPanelButtonsWaitForTheExitAndLeadToTheirPanels()
    {
        SettlementTests.StartRun();
        FinishPanelLogic fp = SettlementTests.EndRun(0, 0, 10);
        // Before the exit unlocks, neither button leaves the finish panel. After 2 s, powerups
        // opens on the Prop option and upgrade opens without auto-fixing the role, and going back
        // returns to the finish panel each time.
        fp.Invoke_PowerupItem();
        fp.Invoke_UpgradeRole();
        Assert.Equal(PANEL_NAME.FINISH_PANEL, UILogic.m_pIns.CurPanelName);
        Engine.Run(2f);
        fp.Invoke_PowerupItem();
        Assert.Equal(PANEL_NAME.POWERUPS_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.Equal(OptionItem.Prop, PowerupsPanelLogic.m_pIns.CurOptionItem);
        UILogic.m_pIns.BringLastPanelIn();
        fp.Invoke_UpgradeRole();
        Assert.Equal(PANEL_NAME.UPGRADE_PANEL, UILogic.m_pIns.CurPanelName);
        Assert.False(CharacterPanelLogic.m_pIns.NeedAutoFixedRole);
        UILogic.m_pIns.BringLastPanelIn();
        Assert.Equal(PANEL_NAME.FINISH_PANEL, UILogic.m_pIns.CurPanelName);
        // The upgrade badge follows the count, hidden at zero.
        UILabel badge = (UILabel)typeof(FinishPanelLogic).GetField("couldUpgradeNumTxt", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fp);
        Singleton<PowerupLogic>.Instance.CouldUpgradeItemNumbers = 2;
        Assert.True(badge.gameObject.activeSelf);
        Assert.Equal("2", badge.text);
        Singleton<PowerupLogic>.Instance.CouldUpgradeItemNumbers = 0;
        Assert.False(badge.gameObject.activeSelf);
    }
}
