/*
 * Runs the end-of-run settlement screen. Events bound in BindCurStatisticsInfoShow copy the live
 * run counters into labels while the run is going. ShowNewRecord then starts the settlement chain:
 * UpdateData totals the buff fractions pushed in earlier through SetEachScoreBuffValue,
 * SetEachCoinBuffValue and SetTotalScore, and LaterSettlement updates today's best and the
 * all-time best. When a max-level hero, an activity award or a VIP level applies, the
 * RoleMaxReward coroutine multiplies gem and gold before saving currency. Most buttons do nothing
 * until CouldExitFinishPanel turns true. The class also handles the QinZi goals, a share award
 * granted once per day through local storage, firework effects driven from Update, and routing to
 * the rank, upgrade and powerup panels.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// FinishPanel 逻辑功能类
/// </summary>
public class FinishPanelLogic : BaseWin
{
    #region 引用

    /// <summary>
    /// Handed to InitPanelData in Awake; null slots are skipped.
    /// </summary>
    [SerializeField] UIPlayTween[] forceColseTweenArr;
    /// <summary>
    /// Registered with QinZiPanelLogic in Awake, into its show list here and its hide list in the
    /// next array.
    /// </summary>
    [SerializeField] GameObject[] qinZiShowArr;
    [SerializeField] GameObject[] qinZiHideArr;

    public UILabel CoinNumText;         //金币数量文本
    public UILabel JewelNumText;        //宝石数量文本
    public UILabel TotalScoreText;      //总分数
    public UILabel DistanceText;        //距离
    public UILabel GhostKillText;       //怪物击杀量
    /// <summary>
    /// Gates the restart, powerup, upgrade and rank buttons. setCouldExit and the tutorial and PK
    /// early exits in ShowNewRecord set it true; ShowSpecialEffect sets it back to false.
    /// </summary>
    public bool CouldExitFinishPanel;   //游戏统计后，视频播放完成与否    
    public UISprite StarSprite;         //星星Image 
    private float starRotSpeed = 0.8f;  //星星旋转速度
    /// <summary>
    /// Public; ShowNewRecord sets it to 0 when in QinZi mode.
    /// </summary>
    public float nextPlayTimer = 1f;    //下一个播放弹窗的间隔时间

    [SerializeField] UISprite bg;                               //背景
    [SerializeField] GameObject refreshRoot;                    //通知刷新物体
    float timer = 0;                                            //游戏结束时的计时器                   
    int index = 0;                                              //根据索引去找对应的物体
    /// <summary>
    /// Sum of the score buff fractions, built in UpdateData and shown times 100 as a percent. It
    /// accumulates with +=, so UpdateData and Reset put it back to 0 after each settlement.
    /// </summary>
    float scoreNumber = 0;                                      //统计分数
    /// <summary>
    /// Same as scoreNumber, but for the four coin buff fractions.
    /// </summary>
    float coinNumber = 0;                                       //统计金币
	/// <summary>
	/// Last gold value reported by OnGoldChangeEvent; used as the QinZi result when the goal is
	/// MORECOINS.
	/// </summary>
	public int TotalCoin;										//统计接金币个数,目前用于亲子模式
	/// <summary>
	/// Last monster-kill value reported by OnMonsterKillChangeEvent; used as the QinZi result for
	/// MOREMONSTER.
	/// </summary>
	public int TotalMonster;									//拼骨头武器
    /// <summary>
    /// Backing field for totalFruit. Writing the field directly skips the QinZi panel update that
    /// the property setter makes.
    /// </summary>
    public Int _totalFruit = 0;								    //目标收集果子个数
    public Int _totalNumber = 0;                                //目标收集数字个数
    /// <summary>
    /// Written by the OnLengthChangeEvent handler.
    /// </summary>
    public Int TotalDistance = 0;                               //统计距离
    /// <summary>
    /// Gem multiplier chosen in RoleMaxReward, for example 2 for a max-level hero, then applied to
    /// the run's Gem.
    /// </summary>
    float gemRate = 0;                                          //宝石加成率
    /// <summary>
    /// Gold multiplier chosen in RoleMaxReward. The VIP rate and the coin buff fractions are added
    /// to it before it is applied to Gold.
    /// </summary>
    float coinRate = 0;                                         //金币加成率

    public GameObject NewRecord;                                //打破记录展示
    public UILabel text_highRecord;                             //历史最高分
    public UISprite pic_theResults;                             //最终结果
    public Animation theResultAnim;                             //言语动画
    /// <summary>
    /// Set by LaterSettlement when the run beats the stored best. ShowNewRecord and Reset clear it,
    /// and it is passed on to the high-score share panel.
    /// </summary>
    public bool newHisRecord = false;                           //是否是新纪录

    /// <summary>
    /// Read from the "TodayGameScore" local key in LaterSettlement.
    /// </summary>
    private int toDayScore = 0;                                 //今日最高分
    /// <summary>
    /// Set in LaterSettlement when the run's score is at least the stored daily best, ties
    /// included.
    /// </summary>
    public bool toDayBestScore = false;                         //是否是今日最高分

    public GameObject ShareAwardTipObj;                         //分享奖励提示UI对象,在没有分享之前显示
    public GameObject SharaBtnObj;                              //分享按钮UI对象
    private ShareSuccessAwardTip _shareSuccessAwardTipObj;      //分享成功并领取奖励
    /// <summary>
    /// Created on first access: the tip is registered with PopPackageLogic and Init(this) runs
    /// once. InitFinishPanel reads it through ShareAwardTipsInit, so it already exists by the end
    /// of Awake.
    /// </summary>
    private ShareSuccessAwardTip shareSuccessAwardTipObj        // 分享成功并领取奖励
    {
        get // 如果为空先注册
        {
            if (null == _shareSuccessAwardTipObj)
            {
                _shareSuccessAwardTipObj = PopPackageLogic.m_pIns.RegistTip<ShareSuccessAwardTip>("ShareSuccessAwardTip");
                _shareSuccessAwardTipObj.Init(this);
            }
            return _shareSuccessAwardTipObj;
        }
    }
    /// <summary>
    /// Reads the backing field instead of the property, so it never creates the tip. It returns
    /// true only when the tip existed, was active, and has now been hidden.
    /// </summary>
    public bool HideHighScoreShareTip()
    {
        if (null != _highScoreShareTipObj && _highScoreShareTipObj.gameObject.activeSelf)
        {
            _highScoreShareTipObj.Hide();
            return true;
        }
        return false;
    }
    private HighScoreShareTip _highScoreShareTipObj;            //分享界面
    /// <summary>
    /// Created on first access like the other tips, but without an Init call.
    /// </summary>
    private HighScoreShareTip highScoreShareTipObj                     // 分享界面
    {
        get // 如果为空先注册
        {
            if (null == _highScoreShareTipObj)
            {
                _highScoreShareTipObj = PopPackageLogic.m_pIns.RegistTip<HighScoreShareTip>("HighScoreShareTip");
            }
            return _highScoreShareTipObj;
        }
    }

    /// <summary>
    /// Parsed from text in ShareCodeInit and passed to the high-score share panel.
    /// </summary>
    private int shareCode;                                      // 分享码

    public GameObject CoinBuffObj;                              //金币购买
    public GameObject ScoreBuffObj;                             //分数购买
    public GameObject RoleMaxBuffObj;                           //特属成员等级满级
    public GameObject ActivityAwardBuffObj;                     //全服翻倍
    public GameObject VipAwardBuffObj;                          //vip翻倍
    public Animation ScoreEffectAnim;                           //分数累加动画
    public Animation CoinEffectAnim;                            //金币统计
    public Animation CandyEffectAnim;                           //糖果统计
    public GameObject AnimaObj1, AnimaObj2 ;
    public Animation anim_1;                                    //特属宠物满级
    public Animation anim_2;                                    //全服翻倍
    public UILabel GemAddition_lab;                             //宝石加成
    public UILabel CoinAddition_lab;                            //金币加成
    public Animation[] BuffAnim;                                //播放特效
    public UILabel ScoreBuffNumber;                             //分数buff
    public UILabel CoinBuffNumber;                              //金币buff
    int totalScore = 0;                                         //统计游戏结束后的分数
    /// <summary>
    /// Five slots in the fixed order of SetEachScoreBuffValue's parameters, each a fraction (0.1
    /// means 10%).
    /// </summary>
    float[] scoreBuffPreNumber = new float[5];                  //统计前购买的Buf百分比
    /// <summary>
    /// Four slots in the order of SetEachCoinBuffValue's parameters. UpdateData sums them for the
    /// label, and RoleMaxReward adds them to coinRate.
    /// </summary>
    float[] coinBuffPreNumber = new float[4];                   //统计关想前购买的金币BUF百分比

    /// <summary>
    /// Set by ShowSpecialEffect and cleared by StopSpecialEffect; Update plays fireworks only while
    /// it is true and fewer than three have played.
    /// </summary>
    bool startShowEffect = false;                               //开始播放烟花
    float effectTimer;                                          //烟花播放计时器
    /// <summary>
    /// Counts fireworks played, 0 to 3, and picks which effect and position comes next.
    /// </summary>
    int playNumber = 0;                                         //烟花播放次数
    /// <summary>
    /// Seconds effectTimer must pass before the next firework. It starts at 0.4 and
    /// playSpecialEffect sets it to 0.7 and then 0.3.
    /// </summary>
    float nextPlayTime = 0.4f;                                  //下一次播放的间隔
    /// <summary>
    /// Offset from the panel's position for the second firework; the third uses secondPos, mirrored
    /// on x.
    /// </summary>
    Vector3 firstPos = new Vector3(-0.2f, 0.7f, -0.5f);         //第1次烟花特效的位置
    Vector3 secondPos = new Vector3(0.2f, 0.7f, -0.5f);         //第2次烟花特效的位置
    public bool IsForceIntoUpgrade = false;                     //强制进入Upgrade

    /// <summary>
    /// Set true in Start when the "FirstEnterRankAsk1" preference is 1, which Inovke_EnterRankYes
    /// writes.
    /// </summary>
    bool couldEnterRank = false;                                //是否需要提示是否进入排名
    RankAskTip _rankAskTipObj;                                  //排名提示界面
    /// <summary>
    /// Created on first access: registered with PopPackageLogic and initialised with this panel.
    /// </summary>
    RankAskTip rankAskTipObj                                    //排名提示界面
    {
        get // 如果为空先注册
        {
            if (null == _rankAskTipObj)
            {
                _rankAskTipObj = PopPackageLogic.m_pIns.RegistTip<RankAskTip>("RankAskTip");
                _rankAskTipObj.Init(this);
            }
            return _rankAskTipObj;
        }
    }

	public Animation PackageAnim;								//小箱子动画

    [SerializeField] UILabel enterRankLstTxt;
    [SerializeField] UILabel restartGameTxt;
    [SerializeField] UIButton invokeBtn;
    [SerializeField] UIButton returnBtn;
    [SerializeField] UIButton rankBtn;
    [SerializeField] UILabel couldUpgradeNumTxt;
    #endregion
    #region 单件
    private static FinishPanelLogic _pIns = null;
    /// <summary>
    /// When no instance exists yet, the getter asks UILogic to register the finish panel and then
    /// returns whatever _pIns holds. Only Awake assigns the instance.
    /// </summary>
    public static FinishPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                // 如果找不到他的实例，尝试注册
                UILogic.m_pIns.RegistPanel(PANEL_NAME.FINISH_PANEL, "FinishPanel");
            }
            return _pIns;
        }
        private set
        {
            _pIns = value;
        }
    }
    /// <summary>
    /// The instance is bound first, so code reached from the rest of Awake finds it through m_pIns
    /// instead of triggering another panel registration.
    /// </summary>
    void Awake()
    {
        // 绑定静态引用
        m_pIns = this;

        // 微端不考虑兼容
        for (int i = 0; i < qinZiShowArr.Length; i++)
        {
            QinZiPanelLogic.m_pIns.RegistQinZiShow(qinZiShowArr[i]);
        }
        for (int i = 0; i < qinZiHideArr.Length; i++)
        {
            QinZiPanelLogic.m_pIns.RegistQinZiHide(qinZiHideArr[i]);
        }

        for (int i = 0; i < forceColseTweenArr.Length; i++)
        {
            if (null != forceColseTweenArr[i])
                Singleton<InitPanelData>.Instance.RegistTween(forceColseTweenArr[i]);
        }
        // Zeroes the labels, sets the share tips from today's award flag, and hides every buff
        // indicator before the panel is first shown.
        InitFinishPanel();

        // 绑定的方法
        // 窗口P出位移动画完成后，本窗口P可能会有新内容P出，然后弹出的内容于上层和下层窗口都不同，此时需要刷新上下层窗口，当上下层有内容时同理
        EventDelegate.Set(GetComponent<TweenPosition>().onFinished, () => { PopPackageLogic.m_pIns.CallBack_RefreshUI(refreshRoot); });
        // Fits the background sprite to the screen.
        UIBackgroundFit.AdaptiveBG(bg);

        // Keeps the upgrade-count badge current while the panel exists; OnEnable also refreshes it
        // directly.
        Singleton<PowerupLogic>.Instance.OnCouldUpgradeNumChangeEvent += onCouldUpgradeNumChangeHandler; //道具升级红点提示
        // At a date change, resets the daily score and share-award keys.
        ServerTimeManager.OnDateChangeEvent += onDateChangeEventHandler;
    }

    // A new day: today's best and the day's share award start again.
    void onDateChangeEventHandler(System.DateTime _newDate)
    {
        // With both keys at 0, the next LaterSettlement counts any score of 0 or more as today's
        // best, and OnSharedCallback can grant the gem award again.
        LocalInfoLogic.m_pIns.SetInt("TodayGameScore", 0);
        LocalInfoLogic.m_pIns.SetInt("TodayShareAwardGet", 0);
        // Re-reads the key just cleared, so the "share for an award" tip becomes visible again.
        ShareAwardTipsInit();
    }

    #endregion
    #region 属性

    /// <summary>
    /// Besides storing the value, the setter always pushes it to the QinZi goal counter, and during
    /// the second QinZi game it checks whether the value beats the earlier result. It does this
    /// whatever the current goal is.
    /// </summary>
    public Int totalFruit
    {
        get
        {
            return _totalFruit;
        }
        set
        {
            _totalFruit = value;

            // 收集水果小窗口
            if (QinZiPanelLogic.m_pIns != null)
                QinZiPanelLogic.m_pIns.ChangeGoalNumber(value);

            // 如果为亲子模式第二轮游戏，判断有无超越银牌
            if (QinZiLogic.m_pIns != null && QinZiLogic.m_pIns.CurrentGameNum == 2)
                QinZiLogic.m_pIns.WhetherExceed(value);
        }
    }

    /// <summary>
    /// Works the same as totalFruit, but for the collected-number count, and it too updates the
    /// goal counter whatever the current goal is.
    /// </summary>
    public Int totalNumber
    {
        get
        {
            return _totalNumber;
        }
        set
        {
            _totalNumber = value;

            // 收集水果小窗口
            if (QinZiPanelLogic.m_pIns != null)
                QinZiPanelLogic.m_pIns.ChangeGoalNumber(value);

            // 如果为亲子模式第二轮游戏，判断有无超越银牌
            if (QinZiLogic.m_pIns != null && QinZiLogic.m_pIns.CurrentGameNum == 2)
                QinZiLogic.m_pIns.WhetherExceed(value);
        }
    }
    #endregion

    #region 方法

    /// <summary>
    /// 更新结算界面总得到Gem,coin,Score数据
    /// </summary>
	public void UpdateData()
	{
		// Adds up the score buff fractions. Example: slots {0.1, 0, 0.05, 0, 0.2} give 0.35, which
		// the label shows as 35%.
		for (int i = 0; i < scoreBuffPreNumber.Length; i++)
		{
			scoreNumber += scoreBuffPreNumber[i];
		}

		for (int i = 0; i < coinBuffPreNumber.Length; i++)
		{
			coinNumber += coinBuffPreNumber[i];
		}

		// A zero sum leaves the buff object hidden, as HidBuffObj or DisableSomeObj left it.
		if (scoreNumber != 0)
		{
			ScoreBuffObj.SetActive(true);
			ExMethod.SetText(ScoreBuffNumber, scoreNumber * 100 + "%");
		}

		if (coinNumber != 0)
		{
			CoinBuffObj.SetActive(true);
			ExMethod.SetText(CoinBuffNumber, coinNumber * 100 + "%");
		}

		// In QinZi mode the score buff is hidden even if it was just shown. The total label shows
		// the value that matches the current goal, and ENDURANCE and other goals leave it at 0.
		if (QinZiLogic.m_pIns.IsInQinZiMode)
		{
			ScoreBuffObj.SetActive(false);
			int temp = 0;
			switch (QinZiLogic.m_pIns.ChildInfo.CurGoal)
			{
				case QinZiGameTarget.HIGHERSCORE:
					// The HIGHERSCORE case also schedules showTotalScore, which writes totalScore
					// into the same label 1.5 s later.
					temp = totalScore;

					// 延迟显示总分
					Singleton<InvokeManager>.Instance.Invoke(1.5f, showTotalScore);
					break;
				case QinZiGameTarget.MORECOINS:
					temp = TotalCoin;
					break;
				case QinZiGameTarget.MOREFRUIT:
					temp = totalFruit;
					break;
				case QinZiGameTarget.MOREMONSTER:
					temp = TotalMonster;
					break;
				case QinZiGameTarget.MORENUMBER:
					temp = totalNumber;
					break;
			}
			// ShowNewRecord repeats this goal switch after UpdateData returns, so its result is
			// the one left in CurrentGameResult.
			QinZiLogic.m_pIns.CurrentGameResult = temp;

			// 根据参数显示总分（后面的数字动画出来后）
			ExMethod.SetText(TotalScoreText, temp);
		}
		else if (!PKRunningLogic.m_pIns.BeInPKModel)
		{
			// 延迟显示总分
			Singleton<InvokeManager>.Instance.Invoke(1.5f, showTotalScore);
		}
		// 2s后弹出重新开始按钮
		Singleton<InvokeManager>.Instance.Invoke(2f, setCouldExit);

		// Outside the tutorial, totalScore is copied into the run statistics here. This has to
		// come before LaterSettlement, which reads CurStatisticsInfo.Score.
		if (!Singleton<TutorialControl>.Instance.IsTutorialEnable)
		{
			RoleRunLogic.m_pIns.CurStatisticsInfo.Score = totalScore;

			// Leaderboard updates happen only in the plain mode: not in QinZi, rank or PK mode.
			if (!QinZiLogic.m_pIns.IsInQinZiMode && !Singleton<PrixLogic>.Instance.IsInRankModel && !PKRunningLogic.m_pIns.BeInPKModel)
			{
				RankPanelLogic.m_pIns.UpdatePlayerScore();
				RankLogic.m_pIns.WhetherRankingRise();

				if (RankLogic.m_pIns.ForceSeeRank)
				{
					RankPanelLogic.m_pIns.RankRiseChange();
				}
			}

			// Totals are recorded with the run's gem and gold before any multiplier is applied.
			GameRunningData.m_pIns.UpdateTotalStatisticsInfo(RoleRunLogic.m_pIns.CurStatisticsInfo);
		}
			
		// Compares the run with the daily and all-time bests, unless in the tutorial or QinZi
		// mode.
		LaterSettlement();
		// Clears the sums so the next UpdateData starts from zero; the buff arrays themselves are
		// kept.
		scoreNumber = 0;
		coinNumber = 0;
		// When any of the three bonuses applies, the coroutine multiplies gem and gold and saves
		// currency after its delays. Otherwise currency is saved now at the unmultiplied values,
		// so each path saves currency once.
		if (GameRunningData.m_pIns.RoleLevelMax(GameRunningData.m_pIns.CurHeroType) || GameRunningData.m_pIns.m_bIsActivityAwared || Singleton<VipRunningData>.Instance.CurVipLevel > 0)
		{
			// Started by name, so the string has to match the method name RoleMaxReward.
			StartCoroutine("RoleMaxReward");
		}
		else
		{
			GameRunningData.m_pIns.UpdateCurrencyInfo(RoleRunLogic.m_pIns.CurStatisticsInfo);
		}

        for (int i = 0; i < BuffAnim.Length; i++)
        {
            BuffAnim[i].gameObject.SetActive(false);
        }
	}

	/// <summary>
    /// 显示总分
    /// </summary>
    void showTotalScore()
    {
        // Reveals the total score with its animation. UpdateData calls it 1.5 s after settlement
        // in plain mode and for the QinZi HIGHERSCORE goal.
        ScoreEffectAnim.gameObject.SetActive(true);
        ScoreEffectAnim.Play();
        ExMethod.SetText(TotalScoreText, totalScore);
    }

    /// <summary>
    /// 设置可以退出
    /// </summary>
    void setCouldExit()
    {
        // Puts both buff objects back to normal scale just before the buttons open up.
        CoinBuffObj.transform.localScale = Vector3.one;
        ScoreBuffObj.transform.localScale = Vector3.one;

        CouldExitFinishPanel = true;
    }

    /// <summary>
    /// 角色满级时以及和全服翻倍奖励
    /// </summary>
    /// <returns></returns>
    IEnumerator RoleMaxReward()
    {
        // The bonus display starts one second after settlement.
        yield return new WaitForSeconds(1);
        //全服翻倍奖励
        float tGemRate = ActivityLogic.m_pIns.GemRate;
        float tCoinRate = ActivityLogic.m_pIns.CoinRate;

        // With a max-level hero and the activity award, outside rank and endless modes the
        // activity rates are dropped and both multipliers are 2. Inside those modes they are 2
        // plus the activity rate, for example a rate of 1 gives X3.
        if (GameRunningData.m_pIns.RoleLevelMax(GameRunningData.m_pIns.CurHeroType) && GameRunningData.m_pIns.m_bIsActivityAwared)
        {
            if (!Singleton<PrixLogic>.Instance.IsInRankModel && !Singleton<PrixLogic>.Instance.IsInEndlessModel)
            {
                tGemRate = 0f;
                tCoinRate = 0f;
            }

            gemRate = 2 + tGemRate;
            ExMethod.SetText(GemAddition_lab, "X" + gemRate);
            coinRate = 2 + tCoinRate;
            ExMethod.SetText(CoinAddition_lab, "X" + coinRate);
            RoleMaxBuffObj.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            RoleMaxBuffObj.SetActive(false);
            ActivityAwardBuffObj.SetActive(true);
            yield return new WaitForSeconds(0.3f);
        }
        //特属成员满级奖励
        else if (GameRunningData.m_pIns.RoleLevelMax(GameRunningData.m_pIns.CurHeroType) && !GameRunningData.m_pIns.m_bIsActivityAwared)
        {
            gemRate = 2;
            coinRate = 2;
            ExMethod.SetText(GemAddition_lab, "X" + gemRate);
            ExMethod.SetText(CoinAddition_lab, "X" + coinRate);
            RoleMaxBuffObj.SetActive(true);
            yield return new WaitForSeconds(0.3f);
        }
        //正常
        else if (!GameRunningData.m_pIns.RoleLevelMax(GameRunningData.m_pIns.CurHeroType) && GameRunningData.m_pIns.m_bIsActivityAwared)
        {
            // The activity award alone uses 1 outside rank and endless modes, and the activity
            // rates as they are inside them.
            if (!Singleton<PrixLogic>.Instance.IsInRankModel && !Singleton<PrixLogic>.Instance.IsInEndlessModel)
            {
                tGemRate = 1f;
                tCoinRate = 1f;
            }

            gemRate = tGemRate;
            ExMethod.SetText(GemAddition_lab, "X" + gemRate);
            coinRate = tCoinRate;
            RoleMaxBuffObj.SetActive(false);
            ExMethod.SetText(CoinAddition_lab, "X" + coinRate);
            ActivityAwardBuffObj.SetActive(true);
            yield return new WaitForSeconds(0.3f);
        }
        else
        {
            // Reached when only a VIP level started the coroutine; no multiplier.
            gemRate = 1f;
            coinRate = 1f;
        }

        //vip的金币翻倍加成
        coinRate += Singleton<VipRunningData>.Instance.GetVipInfo().UPCoinRate4Show;
        //VIP翻倍奖励
        if (Singleton<VipRunningData>.Instance.CurVipLevel != 0)
        {
            RoleMaxBuffObj.SetActive(false);
            ActivityAwardBuffObj.SetActive(false);
            ExMethod.SetText(CoinAddition_lab, "X" + coinRate);
            VipAwardBuffObj.SetActive(true);
            yield return new WaitForSeconds(0.3f);
        }
        
        //播放果子数量
        CandyEffectAnim.gameObject.SetActive(true);
        CandyEffectAnim.Play();

        //播放金币数量
        CoinEffectAnim.gameObject.SetActive(true);
        CoinEffectAnim.Play();

        //播放特效
        AnimaObj1.SetActive(true);
        AnimaObj2.SetActive(true);

        anim_1.gameObject.SetActive(true);
        anim_1.Play();

        anim_2.gameObject.SetActive(true);
        anim_2.Play();

        // The coin buff fractions are added after the label was last set, so the label leaves them
        // out. Example: a max-level hero, VIP rate 0 and buffs summing to 0.5 show X2, while 200
        // gold becomes 200 × 2.5 = 500.
        for (int i = 0; i < coinBuffPreNumber.Length; i++)
        {
            coinRate += coinBuffPreNumber[i];
        }
        // The int cast truncates any fractional gem or gold.
        RoleRunLogic.m_pIns.CurStatisticsInfo.Gem = (int)(RoleRunLogic.m_pIns.CurStatisticsInfo.Gem * gemRate);
        RoleRunLogic.m_pIns.CurStatisticsInfo.Gold = (int)(RoleRunLogic.m_pIns.CurStatisticsInfo.Gold * coinRate);
        GameRunningData.m_pIns.UpdateTotalStatisticsInfo(RoleRunLogic.m_pIns.CurStatisticsInfo);
        // Totals and currency are saved again, now with the multiplied values.
        GameRunningData.m_pIns.UpdateCurrencyInfo(RoleRunLogic.m_pIns.CurStatisticsInfo);

        yield return new WaitForSeconds(anim_2.clip.length + CandyEffectAnim.clip.length);
    }

    /// <summary>
    /// 结算界面按钮 - 重新开始游戏
    /// </summary>
    public void Invoke_RestartGame()
    {
        // Together with the next check, the button does nothing until CouldExitFinishPanel is
        // true, and never acts during the tutorial.
        if (!CouldExitFinishPanel && !Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            return;
        }

        if (Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            return;
        }

        // 需要强制查看排行时，进入排行界面
        if (!Singleton<TutorialControl>.Instance.IsTutorialEnable && RankLogic.m_pIns.ForceSeeRank)
        {
            UILogic.m_pIns.BringIn(PANEL_NAME.RANK_PANEL);
            RankPanelLogic.m_pIns.EnterRankPanel(true);
            return;
        }

        // Resets cameras, fireworks and the role, then starts a new run from the main panel. The
        // character and pause panels are pushed as return targets.
        CameraController.m_pIns.MainPanelRoleSetCamera();
        CameraController.m_pIns.CharacterPanelRoleResetCamera();
        StopSpecialEffect();
        RoleControl.m_pIns.Reset();
        GameUIController.m_pIns._invoke_StartGame();
        MainPanelLogic.m_pIns.surplusNumberInit();

        UILogic.m_pIns.BringIn(PANEL_NAME.MAIN_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.PAUSE_PANEL);
        SoundController.m_pIns.PlaySoundByName("Button");

        // Hides the buff and effect objects now, so they don't appear at the start of the next
        // run.
        DisableSomeObj();
    }

    private void DisableSomeObj()
    {
        //先禁用这些物体，等游戏结算统计之后再显示，因为游戏没有结算统计，物体会禁用下次开始游戏不会立即启用，所以现在禁用掉，结算之后再启用
        ScoreBuffObj.SetActive(false);
        CoinBuffObj.SetActive(false);
        RoleMaxBuffObj.SetActive(false);
        AnimaObj1.SetActive(false);
        AnimaObj2.SetActive(false);
    }

    /// <summary>
    /// Reset()
    /// </summary>
    public void Reset()
    {
        // Clears only the buff sums and record flags; totalScore and the buff arrays keep their
        // values.
        scoreNumber = 0;
        coinNumber = 0;
        newHisRecord = false;
        toDayBestScore = false;
    }

	/// <summary>
	/// 结算界面按钮 - 道具冲锋
	/// </summary>
    public void Invoke_PowerupItem()
    {
        // Unlike restart, this check lets the button work during the tutorial.
        if (!CouldExitFinishPanel && !Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            return;
        }

        StopSpecialEffect();
        UILogic.m_pIns.BringIn(PANEL_NAME.POWERUPS_PANEL);

        //默认该界面被打开后，道具界面点击返回，返回该界面
        UILogic.m_pIns.PushPanel(PANEL_NAME.FINISH_PANEL);

        //直接进入道具强化界面
        PowerupsPanelLogic.m_pIns.InitShow();
        // Opens the powerups panel straight on the prop tab.
        PowerupsPanelLogic.m_pIns.ShowOneOptionItem(OptionItem.Prop);
        SoundController.m_pIns.PlaySoundByName("Button");
    }

    /// <summary>
    /// 人物升级事件回调
    /// </summary>
    public void Invoke_UpgradeRole()
    {
        // Same gate as the powerup button: it works during the tutorial, and otherwise waits for
        // CouldExitFinishPanel.
        if (!CouldExitFinishPanel && !Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            return;
        }

        // UpgradePanel暂从UI中剥离，此处动态注册
        UILogic.m_pIns.RegistPanel(PANEL_NAME.UPGRADE_PANEL, "UpgradePanel");
        CharacterPanelLogic.m_pIns.NeedAutoFixedRole = false; //结算界面进入到升级界面时，人物不用自动修正
        CharacterPanelLogic.m_pIns.Init(false);
        UpgradePanelLogic.m_pIns.InitShow();
        UILogic.m_pIns.BringIn(PANEL_NAME.UPGRADE_PANEL);

        //返回按钮
        UILogic.m_pIns.PushPanel(PANEL_NAME.FINISH_PANEL);
    }

    /// <summary>
    /// 绑定CurStatisticsInfo属性的GemAndCoinPanel对应Text值,当CurStatisticsInfo值发生变化时调用
    /// </summary>
    /// <param name="_curStatisticsInfo">CurStatisticsInfo用于find中获取属性的m_arp_aiData数组</param>
    public void BindCurStatisticsInfoShow(CurStatistics _curStatisticsInfo)
    {
        // Each call adds another set of handlers to the given statistics object, so it is meant to
        // run once per object. Gold also feeds the QinZi MORECOINS goal, or the PK score when the
        // PK theme is 2.
        _curStatisticsInfo.OnGoldChangeEvent += (obj) =>
        {
            ExMethod.SetText(CoinNumText, obj);
			TotalCoin = obj;

            if (QinZiLogic.m_pIns.IsInQinZiMode && QinZiLogic.m_pIns.ChildInfo.CurGoal == QinZiGameTarget.MORECOINS)
            {
                QinZiPanelLogic.m_pIns.ChangeGoalNumber(obj);

                // 如果为亲子模式第二轮游戏，判断有无超越银牌
                if (QinZiLogic.m_pIns.CurrentGameNum == 2)
                    QinZiLogic.m_pIns.WhetherExceed(obj);
            }
            else if (PKRunningLogic.m_pIns.BeInPKModel && PKLogic.m_pIns.PKProgressInfoObj.CurThemeID == 2)
            {
                MainPanelLogic.m_pIns.UpdatePlayerScore(obj);
            }
        };

        // Gem only updates its label.
        _curStatisticsInfo.OnGemChangeEvent += (obj) =>
        {
            ExMethod.SetText(JewelNumText, obj);
        };

        // Outside QinZi mode the score drives the label; in QinZi mode it feeds only the
        // HIGHERSCORE goal counter and leaves the label alone.
        _curStatisticsInfo.OnScoreChangeEvent += (obj) =>
        {
            if (!QinZiLogic.m_pIns.IsInQinZiMode)
            {
                ExMethod.SetText(TotalScoreText, obj);
            }
            else if (QinZiLogic.m_pIns.ChildInfo.CurGoal == QinZiGameTarget.HIGHERSCORE)
            {
                QinZiPanelLogic.m_pIns.ChangeGoalNumber(obj);

                // 如果为亲子模式第二轮游戏，判断有无超越银牌
                if (QinZiLogic.m_pIns.CurrentGameNum == 2)
                    QinZiLogic.m_pIns.WhetherExceed(obj);
            }
        };
        // Length is stored and shown, and becomes the PK score when the PK theme is 1.
        _curStatisticsInfo.OnLengthChangeEvent += (obj) =>
        {
            TotalDistance = obj;
            ExMethod.SetText(DistanceText, obj);
            if (PKRunningLogic.m_pIns.BeInPKModel && PKLogic.m_pIns.PKProgressInfoObj.CurThemeID == 1)
            {
                MainPanelLogic.m_pIns.UpdatePlayerScore(obj);
            }
        };
        // Kill count feeds the QinZi MOREMONSTER goal, or the PK score when the PK theme is 5.
        _curStatisticsInfo.OnMonsterKillChangeEvent += (obj) =>
        {
            ExMethod.SetText(GhostKillText, obj);
			TotalMonster = obj;

            if (QinZiLogic.m_pIns.IsInQinZiMode && QinZiLogic.m_pIns.ChildInfo.CurGoal == QinZiGameTarget.MOREMONSTER)
            {
                QinZiPanelLogic.m_pIns.ChangeGoalNumber(obj);

                // 如果为亲子模式第二轮游戏，判断有无超越银牌
                if (QinZiLogic.m_pIns.CurrentGameNum == 2)
                    QinZiLogic.m_pIns.WhetherExceed(obj);
            }
            else if (PKRunningLogic.m_pIns.BeInPKModel && PKLogic.m_pIns.PKProgressInfoObj.CurThemeID == 5)
            {
                MainPanelLogic.m_pIns.UpdatePlayerScore(obj);
            }
        };
    }

    /// <summary>
    /// 游戏结束界面初始化显示
    /// </summary>
    void InitFinishPanel()
    {
        // 重新排版，上下互调
        ExMethod.SetText(CoinNumText, "0");
        ExMethod.SetText(JewelNumText, "0");
        ExMethod.SetText(TotalScoreText, "0");
        ExMethod.SetText(DistanceText, "0");
        ExMethod.SetText(GhostKillText, "0");

        // The first read of shareSuccessAwardTipObj here registers that tip.
        ShareAwardTipsInit();               // 初始化分享奖励提示

        //根据分享按钮是否启用，设定分享按钮可用，及分享奖励提示对象
        InitShareState(GameUIController.m_pIns.enableShare);

        HidBuffObj();

        //隐藏道具进度条
        UILogic.m_pIns.HideItemProgress();
    }

    /// <summary>
    /// 显示破纪录提示
    /// </summary>
    public void ShowNewRecord()
    {
        // The tutorial and PK mode open the exit at once and skip the whole settlement that
        // follows, including records and currency.
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            CouldExitFinishPanel = true;
            return;
        }

        if(PKRunningLogic.m_pIns.BeInPKModel)
        {
            CouldExitFinishPanel = true;
            return;
        }
        // 恢复是否显示破记录
        newHisRecord = false;
        NewRecord.SetActive(false);
        theResultAnim.gameObject.SetActive(true);
        theResultAnim.Play();

        // Read before UpdateData runs, so this is the best score from before this run.
        int score = GameRunningData.m_pIns.SingleStatisticsInfo.Score;
        ExMethod.SetText(text_highRecord, "历史最高分" + score);
        // Default "results" art at 196×56; the zero-best and new-record cases switch to the 196×88
        // art.
        pic_theResults.SetAtlas(ATLAS_TYPE.OTHER_ATLAS);
        pic_theResults.width = 196;
        pic_theResults.height = 56;
        pic_theResults.spriteName = "Text_Results";

        #region 当历史最高分为0时候显示今日最高
        if (score == 0)
        {
            ExMethod.SetText(text_highRecord, "历史最高分" + 0);
            pic_theResults.SetAtlas(ATLAS_TYPE.TUTORIAL_ATLAS);
            pic_theResults.width = 196;
            pic_theResults.height = 88;
            pic_theResults.spriteName = "Text_The highest";
            RankPanelLogic.m_pIns.UpdatePlayerScore();
        }

        #endregion

        // The settlement runs after the reset above, so a new record it finds stays shown.
        //新的结算界面数据统计
        UpdateData();

        // 根据不同模式来进行埋点统计(Length)
        if (Singleton<PrixLogic>.Instance.IsInRankModel)
        {
            // The distance is truncated to int and sorted into buckets that include the lower
            // bound and exclude the upper one. For example, 1999 falls in the second bucket and
            // 2000 in the third.
            int len = (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length;
            // Tag made from the hero's name, "+", and its HP property level.
            string hero = SuitCharacterPanel.m_pInstance.RoleNameMap[GameRunningData.m_pIns.CurHeroType] + "+" + RolePropertyManager.m_pIns.GetHeroPropertyLevelMap(GameRunningData.m_pIns.CurHeroType)[GameLogicNew.RoleLogicNew.RolePropertyType.HP];

            if (len >= 0 && len < 1000)
            {
                CollectInfoManager.instance.OnSelfItem("39", hero);
                CollectInfoManager.ChampionshipRunDistance("Championship0-1000", hero);
            }
            else if (len >= 1000 && len < 2000)
            {
                CollectInfoManager.instance.OnSelfItem("40", hero);
                CollectInfoManager.ChampionshipRunDistance("Championship1001-2000", hero);
            }
            else if (len >= 2000 && len < 3000)
            {
                CollectInfoManager.instance.OnSelfItem("41", hero);
                CollectInfoManager.ChampionshipRunDistance("Championship2001-3000", hero);
            }
            else if (len >= 3000 && len < 4000)
            {
                CollectInfoManager.instance.OnSelfItem("42", hero);
                CollectInfoManager.ChampionshipRunDistance("Championship3001-4000", hero);
            }
            else if (len >= 4000 && len < 6000)
            {
                CollectInfoManager.instance.OnSelfItem("43", hero);
                CollectInfoManager.ChampionshipRunDistance("Championship4001-6000", hero);
            }
            else if (len >= 6000 && len < 10000)
            {
                CollectInfoManager.instance.OnSelfItem("44", hero);
                CollectInfoManager.ChampionshipRunDistance("Championship6001-10000", hero);
            }
            else
            {
                CollectInfoManager.instance.OnSelfItem("45", hero);
                CollectInfoManager.ChampionshipRunDistance("Championship10000+", hero);
            }
        }
        else if (Singleton<PrixLogic>.Instance.IsInEndlessModel)
        {
            // Endless mode uses the same distance buckets as rank mode, with its own item ids and
            // event names.
            int len = (int)RoleRunLogic.m_pIns.CurStatisticsInfo.Length;
            string hero = SuitCharacterPanel.m_pInstance.RoleNameMap[GameRunningData.m_pIns.CurHeroType] + "+" + RolePropertyManager.m_pIns.GetHeroPropertyLevelMap(GameRunningData.m_pIns.CurHeroType)[GameLogicNew.RoleLogicNew.RolePropertyType.HP];

            if (len >= 0 && len < 1000)
            {
                CollectInfoManager.instance.OnSelfItem("31", hero);
                CollectInfoManager.EndlessRunDistance("Endless0-1000", hero);
            }
            else if (len >= 1000 && len < 2000)
            {
                CollectInfoManager.instance.OnSelfItem("32", hero);
                CollectInfoManager.EndlessRunDistance("Endless1001-2000", hero);
            }
            else if (len >= 2000 && len < 3000)
            {
                CollectInfoManager.instance.OnSelfItem("33", hero);
                CollectInfoManager.EndlessRunDistance("Endless2001-3000", hero);
            }
            else if (len >= 3000 && len < 4000)
            {
                CollectInfoManager.instance.OnSelfItem("34", hero);
                CollectInfoManager.EndlessRunDistance("Endless3001-4000", hero);
            }
            else if (len >= 4000 && len < 6000)
            {
                CollectInfoManager.instance.OnSelfItem("35", hero);
                CollectInfoManager.EndlessRunDistance("Endless4001-6000", hero);
            }
            else if (len >= 6000 && len < 10000)
            {
                CollectInfoManager.instance.OnSelfItem("36", hero);
                CollectInfoManager.EndlessRunDistance("Endless6001-10000", hero);
            }
            else
            {
                CollectInfoManager.instance.OnSelfItem("37", hero);
                CollectInfoManager.EndlessRunDistance("Endless10000+", hero);
            }
        }

        // In QinZi mode the high-score label shows the goal's finish text, and the final result is
        // recomputed from the current goal.
        if (QinZiLogic.m_pIns.IsInQinZiMode)
        {
            nextPlayTimer = 0;

            // 亲子模式中替换 历史最高分 文本框
            int temp = 0;
            ExMethod.SetText(text_highRecord, ExMethod.GetValueByKey(QinZiConfig.GoalDescMap, QinZiLogic.m_pIns.ChildInfo.CurGoal).FinishStr);
            switch (QinZiLogic.m_pIns.ChildInfo.CurGoal)
            {
                case QinZiGameTarget.HIGHERSCORE:
                    // Reads the run statistics, which UpdateData set from totalScore outside the
                    // tutorial.
                    temp = RoleRunLogic.m_pIns.CurStatisticsInfo.Score;
                    break;

                case QinZiGameTarget.MORECOINS:
                    temp = TotalCoin;
                    break;

                case QinZiGameTarget.MOREFRUIT:
                    temp = totalFruit;
                    break;
                case QinZiGameTarget.MOREMONSTER:
                    temp = TotalMonster;
                    break;
                case QinZiGameTarget.MORENUMBER:
                    temp = totalNumber;
                    break;
                case QinZiGameTarget.ENDURANCE:
                default:
                    break;
            }

            // 保存最终成绩
            QinZiLogic.m_pIns.CurrentGameResult = temp;

            // 根据参数显示总分（后面的数字动画出来后）
            ExMethod.SetText(TotalScoreText, temp);

        }
    }

    /// <summary>
    /// 延时弹性新纪录
    /// </summary>
    public void LaterSettlement()
    {
        // The tutorial and QinZi mode leave the daily and all-time records untouched.
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable || QinZiLogic.m_pIns.IsInQinZiMode)
        {
            // 教学关卡或亲子模式下~跳出处理
            return;
        }
		

        //默认获取今日最高分为0 LocalInfoLogic.m_pIns
        toDayScore = LocalInfoLogic.m_pIns.GetInt("TodayGameScore", 0);

        int curScore = RoleRunLogic.m_pIns.CurStatisticsInfo.Score; //获取本次马拉松游戏中运动了的分数
        int hisScore = GameRunningData.m_pIns.SingleStatisticsInfo.Score; //获取历史分数

        //判断是否是今日最佳分数

        if (curScore >= toDayScore)
        {
            toDayBestScore = true;           //如果没有历史分数赋值，那么这个数值就是小于，当curScore大于0,则打破历史记录
            LocalInfoLogic.m_pIns.SetInt("TodayGameScore", curScore);    //设置今日最佳记录
        }
        else
        {
            toDayBestScore = false;
        }

        // 明明是历史最高分的保存，为何是 if
        if (curScore > hisScore && !QinZiLogic.m_pIns.IsInQinZiMode)
        {
            GameRunningData.m_pIns.SingleStatisticsInfo.Score = curScore;

            // 设置文本框
            newHisRecord = true;
            ExMethod.SetText(text_highRecord, "历史最高分" + curScore);
            pic_theResults.SetAtlas(ATLAS_TYPE.TUTORIAL_ATLAS);
            pic_theResults.width = 196;
            pic_theResults.height = 88;
            pic_theResults.spriteName = "Text_The highest";
            RankPanelLogic.m_pIns.UpdatePlayerScore(); //排名界面玩家成绩,暂时没有榜单，也就没用ts
            RankLogic.m_pIns.BestRole = GameRunningData.m_pIns.CurHeroType; //记录最佳成绩的成员类型
        }
        else if (curScore <= hisScore && !QinZiLogic.m_pIns.IsInQinZiMode)
        {
            // 沿用之前设置
            ExMethod.SetText(text_highRecord, "历史最高分" + hisScore);
        }

        // 保存分数信息
        GameRunningData.m_pIns.UpdateSingleStatisticsInfo(RoleRunLogic.m_pIns.CurStatisticsInfo);
    }

    #region 分享
    /// <summary>
    /// 直接分享回调 ts
    /// </summary>
    /// <param name="_result"></param>
    public void OnSharedCallback(string _result)
    {
        // Success is detected by the "SUCCESS" prefix. The first success of a day grants 2 gems
        // and sets the daily key to 1, and later successes only close the share panel.
        if (_result.StartsWith("SUCCESS"))
        {
            CollectInfoManager.instance.ShareSuccess();
            if (LocalInfoLogic.m_pIns.GetInt("TodayShareAwardGet", 0) == 0)
            {
                shareSuccessAwardTipObj.Show(true);
                highScoreShareTipObj.Hide();
                GameRunningData.m_pIns.UpdateGem(2);
                ShareAwardTipObj.SetActive(false);
                LocalInfoLogic.m_pIns.SetInt("TodayShareAwardGet", 1);
            }
            else
            {
                highScoreShareTipObj.Hide();
            }
        }
        else
        {
            UnityEngine.Debug.LogError("OnSharedCallback:直接分享失败");
        }
    }

    /// <summary>
    /// 分享码初始化
    /// </summary>
    /// <param name="_shareCode">分享码</param>
    public void ShareCodeInit(string _shareCode)
    {
        // int.Parse throws a FormatException or OverflowException when the text is not a number
        // that fits in an int.
        shareCode = int.Parse(_shareCode);
    }
    /// <summary>
    /// 分享状态初始化
    /// </summary>
    /// <param name="state"></param>
    public void InitShareState(bool state)
    {
        // QinZi mode hides both share objects. When sharing is on, the button is shown and the
        // award tip stays as ShareAwardTipsInit left it.
        if (QinZiLogic.m_pIns != null && QinZiLogic.m_pIns.IsInQinZiMode)
        {
            SharaBtnObj.SetActive(false);
            ShareAwardTipObj.SetActive(false);
        }
        else
        {
            if (state)
            {
                SharaBtnObj.SetActive(true);
            }
            else
            {
                SharaBtnObj.SetActive(false);
                ShareAwardTipObj.SetActive(false); //只用来显示分享是否获得奖励
            }
        }
    }
    /// <summary>
    /// 显示最高分界面
    /// </summary>
    public void ShareHighScorePanelShow()
    {
        // Passes the flags that LaterSettlement computed, so it is meant to run after settlement.
        highScoreShareTipObj.ShareHighScorePanelShow(GameRunningData.m_pIns.CurHeroType, RoleRunLogic.m_pIns.CurStatisticsInfo.Score, shareCode, QinZiLogic.m_pIns.IsInQinZiMode, newHisRecord, toDayBestScore);
    }
    /// <summary>
    /// 分享提示初始化
    /// </summary>
    public void ShareAwardTipsInit()
    {
        // Registers the success tip on first access and hides it. The "share for an award" tip
        // shows only while today's key is still 0.
        shareSuccessAwardTipObj.Show(false);
        int TodayShare = LocalInfoLogic.m_pIns.GetInt("TodayShareAwardGet", 0);
        if (TodayShare == 0)
        {
            ShareAwardTipObj.SetActive(true);
        }
        else
        {
            ShareAwardTipObj.SetActive(false);
        }
    }
    /// <summary>
    /// 分享提示按钮回调
    /// </summary>
    public void Invoke_CloseShareAwardPanel()
    {
        shareSuccessAwardTipObj.Show(false);
        SoundController.m_pIns.PlaySoundByName("Button");
    }

    #endregion

    /// <summary>
    /// 完全覆盖问题
    /// </summary>
    public void HidBuffObj()
    {
        // Hides every buff indicator, the two effect objects and the score effect; InitFinishPanel
        // calls it.
        CoinBuffObj.SetActive(false);
        ScoreBuffObj.SetActive(false);
        RoleMaxBuffObj.SetActive(false);
        ActivityAwardBuffObj.SetActive(false);
        VipAwardBuffObj.SetActive(false);

        AnimaObj1.SetActive(false);
        AnimaObj2.SetActive(false);

        ScoreEffectAnim.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置游戏总分
    /// </summary>
    /// <param name="_total"></param>
    public void SetTotalScore(int _total)
    {
        // Must be set before ShowNewRecord, since UpdateData copies this value into the run
        // statistics and reads it for the QinZi HIGHERSCORE goal.
        totalScore = _total;
    }

    /// <summary>
    /// 设置每项BUff所占加成的百分比
    /// </summary>
    /// <param name="_tSScore"></param>
    /// <param name="_tProScoreBuff"></param>
    /// <param name="_tLScore"></param>
    /// <param name="_tMBScore"></param>
    /// <param name="_tSuitBuff"></param>
    public void SetEachScoreBuffValue(float _tSScore, float _tProScoreBuff, float _tLScore, float _tMBScore, float _tSuitBuff)
    {
        // Slot order follows the parameters; values are fractions that UpdateData multiplies by
        // 100 for display.
        scoreBuffPreNumber[0] = _tSScore;
        scoreBuffPreNumber[1] = _tProScoreBuff;
        scoreBuffPreNumber[2] = _tLScore;
        scoreBuffPreNumber[3] = _tMBScore;
        scoreBuffPreNumber[4] = _tSuitBuff;
    }

    /// <summary>
    /// 设置每项金币所占加成的百分比
    /// </summary>
    /// <param name="_tSCoin"></param>
    /// <param name="_tProCoinBuff"></param>
    /// <param name="_tLCoin"></param>
    /// <param name="_tMBCoin"></param>
    public void SetEachCoinBuffValue(float _tSCoin, float _tProCoinBuff, float _tLCoin, float _tMBCoin)
    {
        coinBuffPreNumber[0] = _tSCoin;
        coinBuffPreNumber[1] = _tProCoinBuff;
        coinBuffPreNumber[2] = _tLCoin;
        coinBuffPreNumber[3] = _tMBCoin;
    }

    /// <summary>
    /// 展示UI特效
    /// </summary>
    public void ShowSpecialEffect()
    {
        // Starts the fireworks and closes the exit until setCouldExit runs.
        startShowEffect = true;
        CouldExitFinishPanel = false;

        HidePackage();
    }

    void Update()
    {
        // Caps the show at three fireworks.
        if (startShowEffect && playNumber < 3)
            playSpecialEffect();
    }

    /// <summary>
    /// 播放UI特效
    /// </summary>
    void playSpecialEffect()
    {
        effectTimer += Time.deltaTime;

        // Timing on a first showing: the large effect plays after 0.4 s, the first small one 0.7 s
        // after that, and the second small one 0.3 s later.
        if (effectTimer > nextPlayTime)
        {
            GameObject go = null;
            if (playNumber == 0)
            {
                go = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.EFFECT_SETTLE, false);
                // The large effect is placed 0.53 above the panel and 3 units toward the camera on
                // z.
                go.transform.position = transform.position + new Vector3(0,0.53f,-3);
                nextPlayTime = 0.7f;
                SoundController.m_pIns.PlaySoundByName("FireWork");
            }
            else if (playNumber == 1)
            {
                go = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.EFFECT_SETTLE_SMALL, false);
                go.transform.position = transform.position + firstPos;
                nextPlayTime = 0.3f;
                SoundController.m_pIns.PlaySoundByName("FireWork");
            }
            else if (playNumber == 2)
            {
                go = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.EFFECT_SETTLE_SMALL, false);
                go.transform.position = transform.position + secondPos;
                SoundController.m_pIns.PlaySoundByName("FireWork");
            }
            // Update stops calling this once three have played, so go is always set here. Each
            // effect is tilted −90° on x and destroyed after one second.
            go.transform.eulerAngles = new Vector3(-90, 0, 0);

            playNumber++;
            Destroy(go, 1);
            effectTimer = 0;
        }
    }

    /// <summary>
    /// 停止UI特效
    /// </summary>
    public void StopSpecialEffect()
    {
        startShowEffect = false;
        // Resetting the count lets the next ShowSpecialEffect play all three fireworks again.
        playNumber = 0;
    }

    /// <summary>
    /// 亲子继续
    /// </summary>
    public void Invoke_QinZiContinue()
    {
        // 停止特效
        StopSpecialEffect();

        MainPanelLogic.m_pIns.surplusNumberInit();
        SoundController.m_pIns.PlaySoundByName("Button");

        DisableSomeObj();

        // The grade is recorded before the round check, so the check sees this round.
        QinZiLogic.m_pIns.RecordGrades();

        // 亲子模式需要游两轮，第二轮才显示结算
        if (!QinZiLogic.m_pIns.QinZiHaveFinishTwoGame())
        {
            // 开始第二轮
            QinZiLogic.m_pIns.StartSecondGame();

            // The second round returns here through the pushed finish panel; after both rounds,
            // the QinZi result panel takes over.
            UILogic.m_pIns.BringIn(PANEL_NAME.QINZI_PANEL);
            UILogic.m_pIns.PushPanel(PANEL_NAME.FINISH_PANEL);
        }
        else
        {
            // 最终结算
            UILogic.m_pIns.BringIn(PANEL_NAME.QINZIRESULT_PANEL);

            QinZiLogic.m_pIns.GetFinallyResult();
        }
    }

    #region 入排行界面,提示按钮
    void Start()
    {
        // Reads the preference that Inovke_EnterRankYes sets.
        if (PGPlayerPrefs.GetInt("FirstEnterRankAsk1", 0) == 1)
        {
            couldEnterRank = true;
        }
    }
    #endregion
    /// <summary>
    /// 结算界面Gift按钮点击到排行界面
    /// </summary>
    public void Inovke_EnterRankYes()
    {
        rankAskTipObj.Show(false); // 提示窗显示分支

        // Stores the preference that Start reads on later launches.
        PGPlayerPrefs.SetInt("FirstEnterRankAsk1", 1);
        StopSpecialEffect();

        UILogic.m_pIns.BringIn(PANEL_NAME.RANK_PANEL);
        RankPanelLogic.m_pIns.EnterRankPanel(true); // 根据l判断，应该是从我的道具--->右边Rank
        SoundController.m_pIns.PlaySoundByName("Button");
    }

    /// <summary>
    /// 结算界面Gift按钮点击到否（提示界面隐藏）
    /// </summary>
    public void Invoke_EnterRankNo()
    {
        rankAskTipObj.Show(false); // 提示界面隐藏分支
        // When a rank view is forced, declining returns to the previous panel.
        if (RankLogic.m_pIns.ForceSeeRank) // 这是啥判断？
        {
            UILogic.m_pIns.BringLastPanelIn();
        }
    }
    /// <summary>
    /// 结算界面Gift按钮点击响应（ 此站内 ）
    /// </summary>
    public void Invoke_EnterRank()
    {
        // Ignored in the tutorial and until the exit opens; after that it behaves like accepting
        // the prompt.
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            return;
        }
        if (!CouldExitFinishPanel)
        {
            return;
        }

        Inovke_EnterRankYes();
    }

    /// <summary>
    /// 显示小箱子动画 - ts
    /// </summary>
    public void ShowPackageAnim()
    {
        PackageAnim.gameObject.SetActive(true);
        // Plays the first box clip, then the second one a second later through playBoxAnim.
        PackageAnim.Play("JiesuanBox_Anim");

        Singleton<InvokeManager>.Instance.Invoke(1.0f, playBoxAnim);
    }

    //播放箱子抖动动画
    void playBoxAnim()
    {
        PackageAnim.gameObject.SetActive(true);
        PackageAnim.Play("JiesuanBox_Anim1");
    }

    /// <summary>
    /// 刚进结算界面，隐藏对应的小箱子 - ts
    /// </summary>
    public void HidePackage()
    {
        PackageAnim.gameObject.SetActive(false);
    }

    /// <summary>
    /// 获取重新开始文本
    /// </summary>
    public UILabel GetRestartGameTxt()
    {
        return restartGameTxt;
    }

    /// <summary>
    /// 获取返回按钮
    /// </summary>
    public UIButton GetReturnBtn()
    {
        return returnBtn;
    }

    /// <summary>
    /// 判断跑马还是无尽
    /// </summary>
    /// <param name="_isInEndlessModel"></param>
    /// <param name="_isInRankModel"></param>
    /// <param name="_forceSeeLocalRank"></param>
    void init(bool _isInEndlessModel, bool _isInRankModel, bool _forceSeeLocalRank)
    {
        // In rank mode the main button shows the rank-list text instead of restart, and the return
        // button is hidden whenever a rank view is forced or rank mode is on. The rank button
        // appears only in endless mode.
        enterRankLstTxt.gameObject.SetActive(_isInRankModel); // "进入排行榜"
        restartGameTxt.gameObject.SetActive(!_isInRankModel); // "重新开始"

        if (_forceSeeLocalRank || _isInRankModel)
            returnBtn.gameObject.SetActive(false);
        else
            returnBtn.gameObject.SetActive(true);

        rankBtn.gameObject.SetActive(_isInEndlessModel);      // 排行界面

        // The click list is cleared before one handler is added back, so repeated enables don't
        // stack handlers. Handlers are bound by method name, so renaming those methods breaks the
        // binding.
        invokeBtn.onClick.Clear();
        if (_isInRankModel)
            // 重载上面的方法了... 
            invokeBtn.onClick.Add(new EventDelegate(this, "Invoke_EnterRankLstPanel")); //暴力处理
        else
            invokeBtn.onClick.Add(new EventDelegate(this, "Invoke_RestartGame"));
    }

    /// <summary>
    /// 进入排行榜
    /// </summary>
    public void Invoke_EnterRankLstPanel()
    {
        // Shows the waiting animation, brings the rank-list panel in while the request is still
        // pending, and pushes the init panel as its return target.
        PopPackageLogic.m_pIns.ShowRequestCacheAnim(true, true);
        UILogic.m_pIns.RegistPanel(PANEL_NAME.RANKLST_PANEL, "CurRankPanel");

        Singleton<ServerLogic>.Instance.GetRankLstInfo(UserAccount.Instance.UID, getRankLstSuccess, getRankLstFail);
        UILogic.m_pIns.BringIn(PANEL_NAME.RANKLST_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.INIT_PANEL);
    }

    /// <summary>
    /// 取得排行成功的回调
    /// </summary>
    /// <param name="_rankJson"></param>
    void getRankLstSuccess(string _rankJson)
    {
        PopPackageLogic.m_pIns.ShowRequestCacheAnim(false, false);

        if (Singleton<ClientRankLogic>.Instance.BInActivity)
        {
            // During an activity the response is split on '|' and its second part is parsed as
            // JSON; a response with no '|' makes [1] throw IndexOutOfRangeException.
            LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(_rankJson.Split('|')[1]);
            Singleton<ClientRankLogic>.Instance.UpdateCurRankLst(jsonData, true);

            // Outside an activity the response body is not used, and the previous list is shown.
            RankPanel.m_pIns.Invoke_ShowCurRankLst();
        }
        else
        {
            // 老规则，上一届排行榜统一显示令牌,此处直接显示过去榜
            RankPanel.m_pIns.Invoke_ShowLastRankLst();
        }
    }

    /// <summary>
    /// 取得排行失败的回调
    /// </summary>
    /// <param name="_param"></param>
    void getRankLstFail(string _param)
    {
        // Removes the waiting animation before showing the failure message.
        PopPackageLogic.m_pIns.ShowRequestCacheAnim(false, false);
        PopPackageLogic.m_pIns.ShowRequestFail("网络请求失败，请稍后重试！");
    }

    /// <summary>
    /// 启用
    /// </summary>
    void OnEnable()
    {
        // 如果在跑马时开启亲子模式，亲子UI弄成显示
        QinZiPanelLogic.m_pIns.ShowQinZi(QinZiLogic.m_pIns.IsInQinZiMode);

        // 进来时就会看到“进入排行按钮”
        init(Singleton<PrixLogic>.Instance.IsInEndlessModel,
            Singleton<PrixLogic>.Instance.IsInRankModel,
            RankLogic.m_pIns.ForceSeeRank);

        onCouldUpgradeNumChangeHandler(Singleton<PowerupLogic>.Instance.CouldUpgradeItemNumbers);

        InitShareState(GameUIController.m_pIns.enableShare);
    }
    /// <summary>
    /// 禁用
    /// </summary>
    void OnDisable()
    {
        #region 重置特效动画
        // Hides every effect and animation object, so the next showing starts with them hidden
        // until settlement turns them on.
        theResultAnim.gameObject.SetActive(false);

        ScoreEffectAnim.gameObject.SetActive(false);
        CoinEffectAnim.gameObject.SetActive(false);
        CandyEffectAnim.gameObject.SetActive(false);
        for (int i = 0; i < BuffAnim.Length; i++)
        {
            BuffAnim[i].gameObject.SetActive(false);
        }

        PackageAnim.gameObject.SetActive(false);

        anim_1.gameObject.SetActive(false);
        anim_2.gameObject.SetActive(false);
        #endregion
    }
    #endregion

    /// <summary>
    /// 可以升级回调
    /// </summary>
    /// <param name="_num"></param>
    void onCouldUpgradeNumChangeHandler(int _num)
    {
        // A count of 0 hides the badge; any other value is shown as the number.
        if (_num == 0)
        {
            couldUpgradeNumTxt.gameObject.SetActive(false);
        }
        else
        {
            couldUpgradeNumTxt.gameObject.SetActive(true);
            ExMethod.SetText(couldUpgradeNumTxt, _num);
        }
    }

    #region 按钮点击方法
    // 结算界面语言分享按钮点击
    public void Invoke_Share()
    {
        // Sharing is handed to GameUIController; its result comes back through OnSharedCallback.
        GameUIController.m_pIns._invoke_Share();
    }

    /// <summary>
    /// 回到上个界面 - 结算界面的返回键
    /// </summary>
    public void Invoke_Return()
    {
        // Returns to whichever panel UILogic has as the previous one.
        UILogic.m_pIns.BringLastPanelIn();
    }
    #endregion
}
