/*
 * Drives one showcase slot on the level-choice screen. It looks up its award row (currency,
 * amount, chapter) by its serialized SHOWCASE_ITEM, and grays or lights its icon depending on
 * level progress. A click pays the award once and records that in local storage; after that,
 * clicks open a package, outfit or role popup for the matching character. ShowcaseAwardItemInfo is
 * one table row, and ShowcaseAwardItemInfoData builds the fixed table lazily and searches it. The
 * lock state and finger hint are recomputed whenever isClicked is assigned and whenever
 * DialogManager raises its finger-animation event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;

public class ShowcaseAwardItem : MonoBehaviour
{
    [SerializeField]
    protected SHOWCASE_ITEM showcaseItem;
    [SerializeField]
    GameObject bubbleObj;

    /// <summary>
    /// Set on first use, so the singleton table is searched only once per component.
    /// </summary>
    bool initCurShowCaseInfo = false;
    ShowcaseAwardItemInfo _curShowcaseAwardItemInfo;
    /// <summary>
    /// Starts true and is reset by Refurbish from local storage. A click pays the award only while
    /// this is true.
    /// </summary>
    bool couldAcceptAward = true;

    bool _isClicked;

    /// <summary>
    /// Set by RefurbishUnlockShow, which also runs from OnEnable through isClicked. While this is
    /// false, Invoke_Click returns early.
    /// </summary>
    bool unlock;

    /// <summary>
    /// The chapter number is used both in the storage key and as the unlock threshold in
    /// RefurbishUnlockShow.
    /// </summary>
    protected int awardIndex
    {
        get
        {
            return curShowcaseAwardItemInfo.CurChapterIndex;
        }
    }

    protected ShowcaseAwardItemInfo curShowcaseAwardItemInfo
    {
        get
        {
            if (!initCurShowCaseInfo)
            {
                initCurShowCaseInfo = true;
                // The indexer throws if showcaseItem has no row, so a slot with an unlisted item
                // fails on its first lookup.
                _curShowcaseAwardItemInfo = Singleton<ShowcaseAwardItemInfoData>.Instance[showcaseItem];
            }
            return _curShowcaseAwardItemInfo;
        }
    }

    /// <summary>
    /// Refurbish(true) makes the award claimable again and writes 0 to the key. Refurbish(false)
    /// reads the key: 0 or absent means claimable, and any other value means it was taken. For
    /// example, chapter 3 with THREE_MOM gives the key "3_THREE_MOMHaveAccept".
    /// </summary>
    public void Refurbish(bool _showBubb)
    {
        if (_showBubb)
        {
            couldAcceptAward = true;
            bubbleObj.SetActive(couldAcceptAward);

            LocalInfoLogic.m_pIns.SetInt(awardIndex + "_" + showcaseItem + "HaveAccept", 0);
            return;
        }

        if (LocalInfoLogic.m_pIns.GetInt(awardIndex + "_" + showcaseItem + "HaveAccept", 0) == 0)
        {
            couldAcceptAward = true;
            bubbleObj.SetActive(couldAcceptAward);
        }
        else
        {
            couldAcceptAward = false;
            bubbleObj.SetActive(couldAcceptAward);
        }
    }

    /// <summary>
    /// Returns silently while the level-choice panel cannot be left, during a tutorial, or while
    /// the slot is locked. Any click that gets past these checks plays the Button sound.
    /// </summary>
    public void Invoke_Click()
    {
        if (!LevelChoicePanelLogic.m_pIns.CouldLeaveThisPanel)
            return;

        if (Singleton<TutorialControl>.Instance.IsTutorialEnable)
            return;

        if (!unlock)
            return;

        if (couldAcceptAward)
        {
            // Any currency other than GOLD is paid as gems.
            if (curShowcaseAwardItemInfo.AwardItemInfo.Key == CURRENCY_TYPE.GOLD)
                GameRunningData.m_pIns.UpdateGold(curShowcaseAwardItemInfo.AwardItemInfo.Value);
            else
                GameRunningData.m_pIns.UpdateGem(curShowcaseAwardItemInfo.AwardItemInfo.Value);

            LevelChoicePanelLogic.m_pIns.PlayAcceptAward
                  (curShowcaseAwardItemInfo.AwardItemInfo.Key, curShowcaseAwardItemInfo.AwardItemInfo.Value);

            // The popup opens 1.3 seconds later, after PlayAcceptAward has started. Invoke looks
            // showThisPop up by name, so renaming that method silently breaks this delay.
            Invoke("showThisPop", 1.3f);

            couldAcceptAward = false;
            bubbleObj.SetActive(false);

            // Writing 1 makes later Refurbish(false) calls keep the award closed.
            LocalInfoLogic.m_pIns.SetInt(awardIndex + "_" + showcaseItem + "HaveAccept", 1);

            CollectInfoManager.instance.OnSelfItem("21", ((int)showcaseItem).ToString());
            CollectInfoManager.DollClick(((int)showcaseItem).ToString());
        }
        else
        {
            showThisPop();
        }

        SoundController.m_pIns.PlaySoundByName("Button");
    }

    protected void OnEnable()
    {
        // Assigning through the property resets the click state and at once recomputes the lock
        // and finger hint. This happens before the event below is subscribed.
        isClicked = false;

        // Subscribed here and removed in OnDisable, so a disabled slot does not react to
        // finger-animation changes.
        DialogManager.m_pIns.OnFingerAnimShowEvent += refreshFingerGuide;
    }

    protected void OnDisable()
    {
        DialogManager.m_pIns.OnFingerAnimShowEvent -= refreshFingerGuide;
    }

    void refreshFingerGuide(bool _isFingerAnimShow)
    {
        RefurbishUnlockShow(Singleton<LevelRunningInfoManager>.Instance.LevelProgress, _isFingerAnimShow);
    }

    /// <summary>
    /// Every assignment, even of the same value, calls refreshFingerGuide. That reruns
    /// RefurbishUnlockShow with the current level progress.
    /// </summary>
    bool isClicked
    {
        get { return _isClicked; }
        set
        {
            _isClicked = value;

            refreshFingerGuide(DialogManager.m_pIns.IsFingerAnimShow);
        }
    }

    /// <summary>
    /// Marks the slot as clicked, which hides the finger hint, then picks the popup for this slot.
    /// NINE_DUDU shares duduPop and TEN_DAD shares dadPop; an item not listed here opens nothing.
    /// </summary>
    void showThisPop()
    {
        isClicked = true;
        switch (showcaseItem)
        {
            case SHOWCASE_ITEM.ONE_DUDU:
                duduPop();
                break;

            case SHOWCASE_ITEM.TWO_DAD:
                dadPop();
                break;

            case SHOWCASE_ITEM.THREE_MOM:
                momPop();
                break;

            case SHOWCASE_ITEM.FOUR_IRONMAN:
                ironFacePop();
                break;

            case SHOWCASE_ITEM.FIVE_MEIXIAN:
                meiXianPop();
                break;

            case SHOWCASE_ITEM.SIX_CANDY:
                candyPop();
                break;

            case SHOWCASE_ITEM.SEVEN_KENAN:
                xiaomingPop();
                break;

            case SHOWCASE_ITEM.EIGHT_SPACE:
                sonPop();
                break;

            case SHOWCASE_ITEM.NINE_DUDU:
                duduPop();
                break;

            case SHOWCASE_ITEM.TEN_DAD:
                dadPop();
                break;
        }
    }

    /// <summary>
    /// Passed to VipSystemPanelLogic.OnEnter in duduPop, so the slot counts as clicked when that
    /// callback fires.
    /// </summary>
    void vipCallBack()
    {
        isClicked = true;
    }

    #region Role Pop Show Function
    /// <summary>
    /// Registers the VIP panel under its prefab name, brings it in, pushes the level-choice panel,
    /// then enters the VIP logic with vipCallBack.
    /// </summary>
    void duduPop()
    {
        UILogic.m_pIns.RegistPanel(PANEL_NAME.VIPSYSTEM_PANEL, "VIPInfoPannel");
        UILogic.m_pIns.BringIn(PANEL_NAME.VIPSYSTEM_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.CHOICELEVEL_PANEL);

        VipSystemPanelLogic.m_pIns.OnEnter(vipCallBack);
    }

    /// <summary>
    /// Each role popup tries its steps in order and stops at the first one that shows something.
    /// Here the order is the package offer, then the third outfit, then the second. If all of them
    /// are owned, nothing opens.
    /// </summary>
    void dadPop()
    {
        if (PopPackageLogic.m_pIns.ShowMrRightPackage(false))
            return;

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.BHFather, CLOTH_INDEX_TYPE.THIRD))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.BHFather, CLOTH_INDEX_TYPE.THIRD);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.BHFather, CLOTH_INDEX_TYPE.SECOND))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.BHFather, CLOTH_INDEX_TYPE.SECOND);
            return;
        }
    }

    void momPop()
    {
        if (PopPackageLogic.m_pIns.ShowGoddesPackage(false))
            return;

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.BHMother, CLOTH_INDEX_TYPE.THIRD))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.BHMother, CLOTH_INDEX_TYPE.THIRD);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.BHMother, CLOTH_INDEX_TYPE.SECOND))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.BHMother, CLOTH_INDEX_TYPE.SECOND);
            return;
        }
    }

    /// <summary>
    /// The package offer comes first, then the fourth outfit, then the third.
    /// </summary>
    void ironFacePop()
    {
        if (PopPackageLogic.m_pIns.ShowIconFacePackage(false))
            return;

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.IronFaceMan, CLOTH_INDEX_TYPE.FOURTH))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.IronFaceMan, CLOTH_INDEX_TYPE.FOURTH);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.IronFaceMan, CLOTH_INDEX_TYPE.THIRD))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.IronFaceMan, CLOTH_INDEX_TYPE.THIRD);
            return;
        }
    }

    /// <summary>
    /// MeiXian, Sugar and XiaoMing first check whether the role is owned at all. If it is not, the
    /// role unlock is offered before any outfit.
    /// </summary>
    void meiXianPop()
    {
        if (GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.MeiXian].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot)
        {
            SuitCharacterPanel.m_pInstance.ShowUnlockNewRolePop(HeroType.MeiXian);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.MeiXian, CLOTH_INDEX_TYPE.FOURTH))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.MeiXian, CLOTH_INDEX_TYPE.FOURTH);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.MeiXian, CLOTH_INDEX_TYPE.THIRD))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.MeiXian, CLOTH_INDEX_TYPE.THIRD);
            return;
        }
    }

    void candyPop()
    {
        if (GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.Sugar].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot)
        {
            SuitCharacterPanel.m_pInstance.ShowUnlockNewRolePop(HeroType.Sugar);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.Sugar, CLOTH_INDEX_TYPE.FOURTH))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.Sugar, CLOTH_INDEX_TYPE.FOURTH);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.Sugar, CLOTH_INDEX_TYPE.THIRD))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.Sugar, CLOTH_INDEX_TYPE.THIRD);
            return;
        }
    }

    void xiaomingPop()
    {
        if (GameRunningData.m_pIns.LoadedHeroInfoMap[HeroType.XiaoMing].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot)
        {
            SuitCharacterPanel.m_pInstance.ShowUnlockNewRolePop(HeroType.XiaoMing);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.XiaoMing, CLOTH_INDEX_TYPE.FOURTH))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.XiaoMing, CLOTH_INDEX_TYPE.FOURTH);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.XiaoMing, CLOTH_INDEX_TYPE.THIRD))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.XiaoMing, CLOTH_INDEX_TYPE.THIRD);
            return;
        }
    }

    /// <summary>
    /// The son has no package step. It checks the fourth, third and second outfits in that order.
    /// </summary>
    void sonPop()
    {
        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.BHSon, CLOTH_INDEX_TYPE.FOURTH))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.BHSon, CLOTH_INDEX_TYPE.FOURTH);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.BHSon, CLOTH_INDEX_TYPE.THIRD))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.BHSon, CLOTH_INDEX_TYPE.THIRD);
            return;
        }

        if (!Singleton<SuitManager>.Instance.SuitIsUnlock(HeroType.BHSon, CLOTH_INDEX_TYPE.SECOND))
        {
            SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(HeroType.BHSon, CLOTH_INDEX_TYPE.SECOND);
            return;
        }
    }
    #endregion

    /// <summary>
    /// Unlocks when progress is past (chapter − 1) × 5, or equal to it with the STAR_1 flag set on
    /// that level. Chapter 3 gives a threshold of 10: progress 11 unlocks, progress 10 unlocks only
    /// if level 10 has STAR_1, and progress 9 stays gray. Chapter 1 gives a threshold of 0.
    /// </summary>
    public void RefurbishUnlockShow(int _progress, bool _isFingerAnimShow)
    {
        LevelRunningInfo tmpLvlRunInfo = Singleton<LevelRunningInfoManager>.Instance.LevelInfoMap.GetValueByKey(_progress);

        if (_progress > (awardIndex - 1) * 5 ||
            (_progress == (awardIndex - 1) * 5 && tmpLvlRunInfo != null
            && ((tmpLvlRunInfo.LevelStar & LevelLogic.STAR_TYPE.STAR_1) == LevelLogic.STAR_TYPE.STAR_1)))
        {
            unlock = true;
            for (int iLoop = 0; iLoop < iconSpr.Length; iLoop++)
            {
                iconSpr[iLoop].color = Color.white;
            }

            iconButton.defaultColor = Color.white;
            iconButton.pressed = Color.white;
            iconButton.hover = Color.white;

            // The hint needs an unclicked slot, no other finger animation showing, no active
            // tutorial, and RoleGiftManager allowing it.
            bool couldShowFingerGuide = !isClicked && !_isFingerAnimShow && !Singleton<TutorialControl>.Instance.IsTutorialEnable &&
                Singleton<RoleGiftManager>.Instance.EnableFingerGuid;
            if (couldShowFingerGuide)
            {
                // The FirstShowFingerGuide key is shared by every slot. Only the first eligible
                // showing anywhere is guaranteed; after that, Random.Range(0, 100) draws 0–99 and
                // the hint shows for the 45 values below 45.
                if (LocalInfoLogic.m_pIns.GetInt("FirstShowFingerGuide", 0) == 0)
                {
                    fingerGuidAnim.gameObject.SetActive(couldShowFingerGuide);
                    LocalInfoLogic.m_pIns.SetInt("FirstShowFingerGuide", 1);
                }
                else
                    fingerGuidAnim.gameObject.SetActive(UnityEngine.Random.Range(0, 100) < 45);
            }
            else
                fingerGuidAnim.gameObject.SetActive(couldShowFingerGuide);
        }
        else
        {
            // Locked slots are grayed out and never show the hint.
            unlock = false;
            for (int iLoop = 0; iLoop < iconSpr.Length; iLoop++)
            {
                iconSpr[iLoop].color = Color.gray;
            }

            iconButton.defaultColor = Color.gray;
            iconButton.pressed = Color.gray;
            iconButton.hover = Color.gray;

            fingerGuidAnim.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// RefurbishUnlockShow switches these sprites and button states between white and gray.
    /// </summary>
    [SerializeField]
    UISprite[] iconSpr;
    [SerializeField]
    UIButton iconButton;
    [SerializeField]
    Animation fingerGuidAnim;
}

/// <summary>
/// One table row. Init assigns the fields and returns the struct by value, so new
/// ShowcaseAwardItemInfo().Init(...) yields a filled row in one expression.
/// </summary>
public struct ShowcaseAwardItemInfo
{
    /// <summary>
    /// 当前展示柜的哪个道具
    /// </summary>
    public SHOWCASE_ITEM CurShowCaseItem;

    /// <summary>
    /// 道具类型与数量
    /// </summary>
    public KeyValuePair<CURRENCY_TYPE, int> AwardItemInfo;
    /// <summary>
    /// 展示柜的大章
    /// </summary>
    public int CurChapterIndex;

    public ShowcaseAwardItemInfo Init(SHOWCASE_ITEM _curShowCaseItem, CURRENCY_TYPE _currencyType, int _awardCount, int _chapterIndex)
    {
        CurShowCaseItem = _curShowCaseItem;

        AwardItemInfo = new KeyValuePair<CURRENCY_TYPE, int>(_currencyType, _awardCount);

        CurChapterIndex = _chapterIndex;

        return this;
    }
}

public class ShowcaseAwardItemInfoData
{
    IList<ShowcaseAwardItemInfo> _showcaseAwardInfoLst;

    /// <summary>
    /// Built on first access. Chapter numbers do not follow slot order: FIVE_MEIXIAN and SIX_CANDY
    /// use chapters 7 and 8, while SEVEN_KENAN and EIGHT_SPACE use 5 and 6.
    /// </summary>
    protected IList<ShowcaseAwardItemInfo> showcaseAwardInfoLst
    {
        get
        {
            if (_showcaseAwardInfoLst == null)
            {
                _showcaseAwardInfoLst = new List<ShowcaseAwardItemInfo>()
                {
                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.ONE_DUDU, CURRENCY_TYPE.GEM, 1, 1),
                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.TWO_DAD, CURRENCY_TYPE.GOLD, 333, 2),
                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.THREE_MOM, CURRENCY_TYPE.GEM, 1, 3),
                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.FOUR_IRONMAN, CURRENCY_TYPE.GOLD, 444, 4),

                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.FIVE_MEIXIAN, CURRENCY_TYPE.GEM, 1, 7),
                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.SIX_CANDY, CURRENCY_TYPE.GOLD, 666, 8),
                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.SEVEN_KENAN, CURRENCY_TYPE.GEM, 1, 5),
                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.EIGHT_SPACE, CURRENCY_TYPE.GOLD, 555, 6),

                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.NINE_DUDU, CURRENCY_TYPE.GEM, 1, 9),
                    new ShowcaseAwardItemInfo().Init(SHOWCASE_ITEM.TEN_DAD, CURRENCY_TYPE.GOLD, 777, 10)
                };
            }

            return _showcaseAwardInfoLst;
        }
    }

    /// <summary>
    /// Other classes cannot call new; this file reaches the table through
    /// Singleton&lt;ShowcaseAwardItemInfoData&gt;.Instance.
    /// </summary>
    private ShowcaseAwardItemInfoData() { }

    /// <summary>
    /// Searches the list in order and returns the first row with that SHOWCASE_ITEM; a missing item
    /// throws a plain Exception that names it. The row comes back as a struct copy, so changing it
    /// leaves the table unchanged.
    /// </summary>
    public ShowcaseAwardItemInfo this[SHOWCASE_ITEM _curShowCase]
    {
        get
        {
            for (int iLoop = 0; iLoop < showcaseAwardInfoLst.Count; iLoop++)
            {
                if (showcaseAwardInfoLst[iLoop].CurShowCaseItem == _curShowCase)
                    return showcaseAwardInfoLst[iLoop];
            }

            throw new Exception("No SHOWCASE_ITEM: ShowCaseType\t\t" + _curShowCase);
        }
    }
}
