/*
 * Drives the idle behaviour of a hero model shown on menu panels and on the dice-result screen.
 * Awake looks up the animation, expression and suit components on the same object and starts the
 * Idle clip. Update then adds up frame time, picks a new pose every 8 seconds and changes the face
 * every 3.5 seconds, but only while one of the listed panels is current or the win flag is set
 * during the result show. RandomChangePoss sends each pose change to the menu routine or to the
 * win routine depending on game mode. SetQinZi, SetQinZiFail and ResetQinZi set and clear the
 * result state and the wing visibility.
 */
using System;
using UnityEngine;
using HeroType = GameLogicNew.RoleLogicNew.HeroType;
using Random = UnityEngine.Random;

// MONOBEHAVIoUR 暂时不用热更脚本
// 角色主界面模型脚本
public class CharacterPanelRolePossAnim : MonoBehaviour {
    /// <summary>
    /// Seconds between random pose changes; Update compares the accumulated frame time against it
    /// and resets the counter to 0 after each change.
    /// </summary>
    private static float POSS_CHANGE_TIME = 8f;
    private static readonly float  EXPRESSION_CHANGE_TIME = 3.5f;
	
	[HideInInspector]
    public DynamicAnimControl4Hero m_Animation;

	[HideInInspector]
    public ExpressionLogic ExpressionLogicObj;
	[HideInInspector]
	public HeroSuitManager HeroSuitManagerObj;

    private float animTimeCounter;
    private float expressionTimeCounter;

    /// <summary>
    /// Local position that init restores when AppearPoss runs.
    /// </summary>
    private static readonly Vector3 characterPanelpos = new Vector3(0.14f, -1.02f, 0);
	
	// 状态名
    private static readonly string animName_Default = "Idle";
    private static readonly string animName_1 = "Joke1";
    private static readonly string animName_2 = "Joke2";
    private static readonly string animName_3 = "Joke3";
    private static readonly string animName_Appear = "Appear";

    // 用来控制去勋章的开关
    private bool qinZiWinSound;

    private GameObject wing;
    /// <summary>
    /// Role whose voice QinZiPlayWinSound plays; it stays -1 until SetQinZi stores one.
    /// </summary>
    private int winRoleType = -1;
	
	/// <summary>
	/// Role whose suit, poses and sounds the menu routines use; Awake takes it from HeroSuitManager
	/// and Init can replace it.
	/// </summary>
	private int curRoleType = HeroType.BHSon;
	
	void Awake()
    {
        // The animation component must be fetched before the Play call below, because Awake plays
        // Idle on it straight away.
        m_Animation = GetComponent<DynamicAnimControl4Hero>();
        ExpressionLogicObj = GetComponent<ExpressionLogic>();
        // 播放默认动作
        m_Animation.Play(animName_Default);
        HeroSuitManagerObj = GetComponent<HeroSuitManager>();
		curRoleType = HeroSuitManagerObj.RoleType;
    }

    void Start()
    {
        animTimeCounter = 0;
        expressionTimeCounter = 0;
    }

    /// <summary>
    /// Puts the model back at the panel position with no rotation and restarts both timers, so the
    /// next pose and expression changes come a full interval later.
    /// </summary>
    private void init()
    {
        transform.localPosition = characterPanelpos;
        transform.localRotation = Quaternion.identity;
        animTimeCounter = 0;
        expressionTimeCounter = 0;
    }
		
	void Update () 
    {
        // Only these panels, or the dice-result show while a win is set, run the timers; elsewhere
        // the counters stay at their last values.
        if (UILogic.m_pIns.CurPanelName == PANEL_NAME.CHARACTER_PANEL
            || UILogic.m_pIns.CurPanelName == PANEL_NAME.UPGRADE_PANEL
            || (QinZiResultPanelLogic.m_pIns.InQinZiShowModel && qinZiWinSound)
            || UILogic.m_pIns.CurPanelName == PANEL_NAME.RANK_PANEL
            || UILogic.m_pIns.CurPanelName == PANEL_NAME.RANKDETAIL_PANEL)
        {
            animTimeCounter += Time.deltaTime;
            // Example: at 60 frames per second deltaTime is about 0.0167, so the counter reaches 8
            // after roughly 480 frames.
            if (animTimeCounter >= POSS_CHANGE_TIME)
            {
                RandomChangePoss(m_Animation);
				
                animTimeCounter = 0;
            }

            // The expression timer runs only when an ExpressionLogic component was found in Awake.
            if (ExpressionLogicObj != null)
            {
                expressionTimeCounter += Time.deltaTime;

                if (expressionTimeCounter >= EXPRESSION_CHANGE_TIME)
                {
                    ExpressionLogicObj.Nictation();

                    ExpressionLogicObj.RandomChangeMouth(curRoleType);

                    expressionTimeCounter = 0;
                }
            }

            // Once a Joke or Fail clip has finished and nothing is playing, blend back to Idle so
            // the model returns to its resting pose.
            if (m_Animation.isPlaying == false)
            {
                m_Animation.CrossFade(animName_Default);
            }
        }
	}
	
    /// <summary>
    /// 重置去骑子结果状态
    /// </summary>
    public void ResetQinZi()
    {
        // Clearing the flag stops Update from driving win poses during the result show; the
        // rotation reset undoes the X tilt that QinZiLoseAnim applies.
        qinZiWinSound = false;
        gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// 设置去骑子结果胜利语音播放
    /// </summary>
    public void SetQinZi(int _roleType, bool _isNpc)
    {
        // The flag lets Update's timer reach RandomChangePoss, which takes the win branch while
        // dice or PK mode is active; winRoleType chooses whose voice plays.
        qinZiWinSound = true;
        winRoleType = _roleType;
        if (_isNpc)
        {
            SetNpcWing();
        }
        else
        {
            SetWing(_roleType);
        }
        // 去骑子结果界面播放动作放到update中了
    }


    public void SetQinZiFail(int _roleType, bool _isNpc)
    {
        // The Fail clip plays at once here, unlike a win, which waits for Update's timer.
        QinZiLoseAnim(m_Animation, _roleType);
        if (_isNpc)
        {
            SetNpcWing();
        }
        else
        {
            SetWing(_roleType);
        }
    }

    private void SetWing(int _roleType)
    {
        // Player heroes show the wing only when RoleLevelMax reports the role at top level.
        if (GameRunningData.m_pIns.RoleLevelMax(_roleType))
        {
            ShowWing();
        }
        else
        {
            HideWing();
        }
    }

    private void SetNpcWing()
    {
        PKCurNPC curNpc = PKLogic.m_pIns.CurNPCMap[PKLogic.m_pIns.NPCType];
        CLOTH_INDEX_TYPE curCloth = Singleton<GameRunningInfo>.Instance.PKClothIndexType4NPC;
        // The NPC needs level 60 in its first cloth, or 60 plus that cloth's upgrade level
        // otherwise; an upgrade level of 5, for example, means the wing appears from NPC level 65.
        int needLevel = curCloth == CLOTH_INDEX_TYPE.FIRST
                      ? 60
                      : 60 + Singleton<ClothStarLevelInfo>.Instance.getUpdateLevel(curCloth);

        if (curNpc.NPCLevel < needLevel)
        {
            HideWing();
        }
        else
        {
            ShowWing();
        }
    }
	
	public void RandomChangePoss(DynamicAnimControl4Hero _animation)
	{
		// Outside dice and PK modes the menu pose and voice play; inside them a pose plays only
		// after SetQinZi has set the win flag, and otherwise nothing changes.
		if (!QinZiLogic.m_pIns.IsInQinZiMode && !PKRunningLogic.m_pIns.BeInPKModel)
		{
			possAndSound(_animation);
		}
		else if (qinZiWinSound)
		{
			// 骰子结果
			QinZiPlayWinSound (_animation);
		}
	}
	//角色主界面的动作--角色主界面动画
    private void possAndSound(DynamicAnimControl4Hero _animation)
    {
        if (_animation == null)
        {
            return;
        }

		// Mother in preview suit 3 or 4, or son in suit 4, draws from Joke3 and Joke4. Integer
		// Random.Range excludes the upper bound, so (3,5) yields 3 or 4, and (1,3) yields 1 or 2
		// for everyone else.
		if ((curRoleType == HeroType.BHMother && (Singleton<SuitManager>.Instance.PreviewSuitIndex(curRoleType) == 4 || Singleton<SuitManager>.Instance.PreviewSuitIndex(curRoleType) == 3))
		    ||	(curRoleType == HeroType.BHSon && Singleton<SuitManager>.Instance.PreviewSuitIndex(curRoleType) == 4)) {
			string randomValue = Random.Range(3,5).ToString();
			string animName = "Joke" + randomValue;
			_animation.CrossFade(animName);
		}
		else
		{
			string randomValue = Random.Range(1,3).ToString();
			string animName = "Joke" + randomValue;
			_animation.CrossFade(animName);
		}

        // 特殊处理（新手引导较为奇怪，所以加入新手引导判断 非新手引导ing的时候播放一次语音（同一套衣服））
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable && UILogic.m_pIns.CurPanelName == PANEL_NAME.UPGRADE_PANEL)
            return;
		
		// Picks Stand1 or Stand2 for the voice, independently of the pose number drawn above.
		string value1 = Random.Range(1,3).ToString();
		CharacterPanelLogic.m_pIns.PlayNowHeroSound(curRoleType, "Stand" + value1);
    }

	// 去骰子输的动作(不播放语音)
    private void QinZiLoseAnim(DynamicAnimControl4Hero _animation, int _roleType)
    {
        if (_animation == null)
        {
            return;
        }

        // For these role types the model is rotated 90° on X and lifted 0.38 before the Fail clip.
        if (_roleType == HeroType.BHSon || _roleType == HeroType.IronFaceMan || _roleType == 8)
        {
            gameObject.transform.localEulerAngles = new Vector3(90, 0, 0);
            gameObject.transform.localPosition += new Vector3(0, 0.38f, 0);
        }

        if (_roleType == HeroType.BHMother)
        {
            // The mother's weapon goes into her hand only when her preview suit is 4.
            HeroSuitManagerObj.SwitchWeaponInHand(Singleton<SuitManager>.Instance.PreviewSuitIndex(HeroType.BHMother) == 4);
        }

        // 输动作
        _animation.Play("Fail");
    }

    private void QinZiPlayWinSound(DynamicAnimControl4Hero _animation)
    {
        if (_animation == null)
        {
            return;
        }

        // 产生随机数
        string value = Random.Range(1, 3).ToString();
        
		// Mother in suit 3 or 4 plays Joke4, and her voice uses the number drawn before this test.
		// Other roles draw again, so pose and voice share one number: 2 gives Joke2 and Stand2.
		if ((curRoleType == HeroType.BHMother && (Singleton<SuitManager>.Instance.PreviewSuitIndex(curRoleType) == 4 || Singleton<SuitManager>.Instance.PreviewSuitIndex(curRoleType) == 3))) {
			_animation.CrossFade("Joke4");
		}
		else
		{
			value = Random.Range(1, 3).ToString();
			string animName = "Joke" + value;
			_animation.CrossFade(animName);
		}

        RoleRunLogic.m_pIns.PlaySpecifyHeroSound(winRoleType, "Stand" + value);
    }
	
	public void AppearPoss()
	{
		// The Characteristic voice is skipped during the tutorial, but init still resets position
		// and timers in both cases.
		if(!Singleton<TutorialControl>.Instance.IsTutorialEnable)
		{
			CharacterPanelLogic.m_pIns.PlayNowHeroSound(curRoleType,"Characteristic");
		}
		init();
	}

	void OnEnable()
    {
        transform.localRotation = Quaternion.identity;
		// Rotation is cleared before RoleModel.Reset receives the transform.
		RoleModel.m_pIns.Reset(transform);
    }

	void OnDisable()
    {
        transform.localRotation = Quaternion.identity;
    }

	/// <summary>
	/// 恢复武器状态（在界面打开时完整版武器可以拿在手上 未购买完整版的母亲衣服武器也可以拿在手上）
	/// </summary>
	public void RestoreWeaponInHand()
	{		
		HeroSuitManagerObj.RestoreWeaponInHand(Singleton<SuitManager>.Instance.PreviewSuitIndex(HeroType.BHMother) == 4);
	}

    public GameObject Wing
    {
        get
        {
            // The wing is looked up once on the Hero component and cached for later calls.
            if (null == wing)
            {
                wing = GetComponent<Hero>().Wing;
            }

            return wing;
        }
    }

    public void ShowWing()
    {
        Wing.SetActive(true);
    }

    public void HideWing()
    {
        if (Wing != null)
            Wing.SetActive(false);
    }

	/// <summary>
	/// 初始化设置类型
	/// </summary>
	/// <param name="_roleType">Role type.</param>
    public void Init(int _roleType)
    {
        // Replaces the role read in Awake, changing which role later poses, expressions and sounds
        // use.
        curRoleType = _roleType;
    }
	
}
