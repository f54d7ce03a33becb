/*
 * Drives the suit preview on the character panel. DressThisSuit dresses a hero's suit and ends in
 * UpdateSuitAboutShow, which toggles the unlock boxes. For a locked suit that is being previewed,
 * UpdateSuitAboutShow also calls updateSuitAccessCondition, which shows how to get the suit and
 * stores the cloth in curClothInfo. Invoke_GoToGetCloth then reads that cloth and sends the player
 * to a level, the PK lottery, the lantern shop, the VIP panel or a purchase popup, with enterLevel
 * doing the level setup. Other code reaches the component through the static m_pIns.
 */
using UnityEngine;
using System.Collections.Generic;
using GameLogicNew;
using RoleLogicNew = GameLogicNew.RoleLogicNew;

public class SuitPreviewLogic : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that woke last.
    /// </summary>
    public static SuitPreviewLogic m_pIns = null;

    void Awake()
    {
        m_pIns = this;
    }

    
    //解锁时显示缤纷脸礼包
    public GameObject UnlockIconFaceBoxObj;

    //解锁时显示宝石领取
    public GameObject UnlockBoxObj;

    public GameObject SuitAccessConditionObj;
    public UILabel SuitAccessConditionTxt;
    public UILabel SuitCandyPriceNum;

    public GameObject SuitAccessUseLantObj;
    public UILabel SuitAccessUseLantTxt;

    public List<UISprite> CurrencyIconLst;

    public GameObject FingerAnimObj;

    /// <summary>
    /// Cloth shown by the last updateSuitAccessCondition call. enterLevel and Invoke_GoToGetCloth
    /// read it, so it stays null until that method has run once.
    /// </summary>
    Cloth curClothInfo;

    /// <summary>
    /// Loads the cloth for the hero and slot and remembers it in curClothInfo. Then it shows either
    /// the cloth's lantern cost or its text condition, followed by its price.
    /// </summary>
    void updateSuitAccessCondition(int _hero = 1, CLOTH_INDEX_TYPE _index = CLOTH_INDEX_TYPE.FIRST)
    {
        Cloth clothInfo = ClothInfo.Instance.GetClothInfo(_hero, _index);
        curClothInfo = clothInfo;

		int suitNeedLantern = LanternShopInfo.Instance.GetSuitNeedLantern(clothInfo.ClothType);
		if (suitNeedLantern > 0)
		{
			this.SuitAccessUseLantObj.SetActive (true);
			this.SuitAccessUseLantTxt.SetText(suitNeedLantern);

			this.SuitAccessConditionTxt.SetText(string.Empty);
		} 
		else
		{
			this.SuitAccessUseLantObj.SetActive (false);
			
			this.SuitAccessConditionTxt.SetText(clothInfo.GetCondition);
			// Label width depends on the panel the condition leads to: 82 for the character and
			// VIP panels and 60 for the PK lottery. For levels it is 60 from ID 10 upward and 50
			// below (ID 12 gives 60, ID 7 gives 50). Other panels keep the width already set.
			if(clothInfo.IntoPanel == PANEL_NAME.CHARACTER_PANEL || clothInfo.IntoPanel == PANEL_NAME.VIPSYSTEM_PANEL)
			{
				this.SuitAccessConditionTxt.width = 82;
			}
			else if(clothInfo.IntoPanel == PANEL_NAME.PKLOTTERY_PANEL)
			{
				this.SuitAccessConditionTxt.width = 60;
			}
			else if(clothInfo.IntoPanel == PANEL_NAME.LEVELINFO_PANEL)
			{
				if(clothInfo.LevelID >= 10)
				{
					this.SuitAccessConditionTxt.width = 60;
				}
				else
				{
					this.SuitAccessConditionTxt.width = 50;
				}
			}

			// For these three suits, once the hero is owned, the condition becomes a
			// direct-purchase label, matching the buy-suit popup that Invoke_GoToGetCloth opens
			// for them.
			if(clothInfo.ClothType == ChipCategory.ChipType.BHFatherCloth_S && GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.BHFather].RoleRunningInfoObj.HeroState != ChipCategory.HeroState.HaveNot)
			{
				this.SuitAccessConditionTxt.SetText("直接购买");
			}
			else if(clothInfo.ClothType == ChipCategory.ChipType.MotherCloth_S && GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.BHMother].RoleRunningInfoObj.HeroState != ChipCategory.HeroState.HaveNot)
			{
				this.SuitAccessConditionTxt.SetText("直接购买");
			}
			else if(clothInfo.ClothType == ChipCategory.ChipType.IronFaceManCloth_B && GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.IronFaceMan].RoleRunningInfoObj.HeroState != ChipCategory.HeroState.HaveNot)
			{
				this.SuitAccessConditionTxt.SetText("直接购买");
			}
		}

		// Runs in both branches: gem prices get the candy icon at the HEIGHT_33 size, and any
		// other currency gets the gold icon at HEIGHT_27.
		CURRENCY_TYPE priceType = clothInfo.PriceType;
		for(int i=0; i<CurrencyIconLst.Count; ++i)
		{
			CurrencyIconLst[i].spriteName = priceType == CURRENCY_TYPE.GEM?"Icon_Candy":"Icon_Gold";
			CurrencyIconLst[i].height = priceType == CURRENCY_TYPE.GEM?(int)CANVAS_SIZE.HEIGHT_33:(int)CANVAS_SIZE.HEIGHT_27;
		}
		this.SuitCandyPriceNum.SetText(clothInfo.PriceValue);
    }

    /// <summary>
    /// Records the suit as dressed and tells the character manager, using a flag form of the slot.
    /// It applies the suit to the live model only when the suit is unlocked and the hero is owned,
    /// then refreshes the preview UI.
    /// </summary>
    public void DressThisSuit(int _hero, CLOTH_INDEX_TYPE _index)
    {
        // Turns the slot's 1-based index into a single-bit flag: index 1 gives 1, and index 3
        // gives 1 << 2 = 4.
        CLOTH_INDEX_TYPE id = (CLOTH_INDEX_TYPE)(1 << (ExMethod.GetSuitIndex(_index) - 1));
        SuitManager.Instance.GetHeroSuitInfo(_hero).DressOneSuit(_index);
        CharacterManager.m_pIns.ChangeThisSuit(_hero, id);

        // Locked suits and unowned heroes are dressed in the data only; the running model and its
        // render stay unchanged.
        if (SuitManager.Instance.SuitIsUnlock(_hero, _index)
        && GameRunningData.m_pIns.LoadedHeroInfoMap[_hero].RoleRunningInfoObj.HeroState != ChipCategory.HeroState.HaveNot)
        {
            RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel.GetComponent<HeroSuitManager>().ChangeSuit(_index, false, true);
			RoleRunLogic.m_pIns.ModelLogicObj.SetHeroRender();
        }

        UpdateSuitAboutShow(_hero, _index);
    }

    //判断预览的皮肤是未解锁的皮肤时隐藏宝石领取按钮
    public void UpdateSuitAboutShow(int _hero, CLOTH_INDEX_TYPE _index)
    {
        // The gem box, or for IronFaceMan the face-pack box, shows only while the hero is not
        // owned; the other box is always hidden.
        if (_hero != RoleLogicNew.HeroType.IronFaceMan)
        {
            UnlockBoxObj.SetActive(GameRunningData.m_pIns.LoadedHeroInfoMap[_hero].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot ? true : false);
            UnlockIconFaceBoxObj.SetActive(false);
        }
        else
        {
            UnlockBoxObj.SetActive(false);
            UnlockIconFaceBoxObj.SetActive(GameRunningData.m_pIns.LoadedHeroInfoMap[_hero].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot ? true : false);
        }

        // A locked suit under preview overrides both boxes and shows its access condition, which
        // also refreshes curClothInfo.
        if (SuitManager.Instance.PreviewSuit(_hero) == _index && !SuitManager.Instance.SuitIsUnlock(_hero, _index))
        {
            UnlockBoxObj.SetActive(false);
            UnlockIconFaceBoxObj.SetActive(false);
            SuitAccessConditionObj.SetActive(true);
            updateSuitAccessCondition(_hero, _index);
        }

        else
        {
            SuitAccessConditionObj.SetActive(false);
        }

        UpdateSuitButton();
    }

    /// <summary>
    /// Buttons start at suit index 2: AutomaticPreview maps a slot to the element at its index
    /// minus 2.
    /// </summary>
    [SerializeField]
    private SuitButtonItem[] suitButtonItem;

    public void UpdateSuitButton()
    {
        for (int i = 0; i < suitButtonItem.Length; i++)
        {
            suitButtonItem[i].Init();
        }
    }

    public void AutomaticPreview(CLOTH_INDEX_TYPE _type)
    {
        // Slot index 2 selects element 0 and index 3 selects element 1; an index below 2 or past
        // the array throws IndexOutOfRangeException.
        suitButtonItem[ExMethod.GetSuitIndex(_type) - 2].Invoke_ClickSuitBtn();
    }

#region 能量药水前往关卡

    private LevelNotGoTip _levelNotGoTipObj;
    /// <summary>
    /// Registers the tip on first use and reuses the cached instance afterwards.
    /// </summary>
    private LevelNotGoTip levelNotGoTipObj
    {
        get
        {
            if (null == this._levelNotGoTipObj)
            {
                this._levelNotGoTipObj = PopPackageLogic.m_pIns.RegistTip<LevelNotGoTip>("LevelNotGoTip");
            }
            return this._levelNotGoTipObj;
        }
    }

    /// <summary>
    /// Runs either directly or as the continuation of the full-box tip. It records which mode the
    /// player was in, leaving that mode where needed, then turns level mode on and loads the level
    /// from curClothInfo.
    /// </summary>
    void enterLevel()
    {
        // The checks run in this order, and only the first active mode is recorded; if no mode is
        // active, LastGameMode keeps its old value.
        if (QinZiLogic.m_pIns.IsInQinZiMode)
        {
			GameModeControl.Instance.LastGameMode = GAME_MODE.QINZI_MODE;
			QinZiLogic.m_pIns.IsInQinZiMode = false;
            QinZiPanelLogic.m_pIns.ShowQinZi(false);
        }
        else if (PKRunningLogic.m_pIns.BeInPKModel)
        {
			GameModeControl.Instance.LastGameMode = GAME_MODE.PK_MODE;
            PKRunningLogic.m_pIns.BeInPKModel = false;
		}
        else if (PrixLogic.Instance.IsInRankModel)
        {
			GameModeControl.Instance.LastGameMode = GAME_MODE.RANK_MODE;
			PrixLogic.Instance.GameFinish_Rank();
        }
        else if (LevelTargetManager.Instance.IsInLevelModel)
        {
			GameModeControl.Instance.LastGameMode = GAME_MODE.LEVEL_MODE;
		}
        else if (PrixLogic.Instance.IsInEndlessModel)
        {
			GameModeControl.Instance.LastGameMode = GAME_MODE.ENDLESS_MODE;
		}


        LevelTargetManager.Instance.IsInLevelModel = true;

        Debug.LogError("enterLevel:\t\t" + GameModeControl.Instance.LastGameMode);
        
        int levelID = curClothInfo.LevelID;
        GameRunningData.m_pIns.InitLevelInfo(levelID);
        LevelRoadConfigManager.Instance.InitLevelInfo(levelID);
        LevelFinishLogic.Instance.InitLevelInfo();
        SceneBuilder.m_pIns.FirstRoadType = BoxContentManager.Instance.GetLevelInfo(levelID).InitSceneType;
        
        UILogic.m_pIns.RegistPanel(PANEL_NAME.LEVELINFO_PANEL, "LevelInfoPanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.LEVELINFO_PANEL);
        UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);
    }
#endregion
    
    /// <summary>
    /// Routes the player to wherever curClothInfo says the suit is obtained; IntoPanel values not
    /// handled below do nothing.
    /// </summary>
    public void Invoke_GoToGetCloth()
    {        
        if (curClothInfo.IntoPanel == PANEL_NAME.LEVELINFO_PANEL)
        {
                int levelID = curClothInfo.LevelID;
                // A negative level ID stops with a log entry and no UI.
                if (levelID < 0)
                {
                    Debug.LogError("error ! go to level but level = -1");
                    return;
                }
                int levelProgress = LevelRunningInfoManager.Instance.LevelProgress;
                // Levels past the next one are blocked, and the next one needs the current
                // progress level to hold the STAR_1 bit. With progress 5, level 7 shows the tip,
                // level 6 opens only if level 5 has STAR_1, and level 4 opens.
                if (levelID > levelProgress + 1 || (levelID == levelProgress + 1 && (ExMethod.GetValueByKey(LevelRunningInfoManager.Instance.LevelInfoMap, levelProgress).LevelStar & LevelLogic.STAR_TYPE.STAR_1) != LevelLogic.STAR_TYPE.STAR_1))
                {
                    levelNotGoTipObj.Show();
                    return ;
                }

                // A full box defers entry: the choice panel's tip receives enterLevel as its
                // continuation, and this call returns.
                if (BoxInfoManager.Instance.BoxRunningInfo.IsFull)
                {
                    // The choice panel is registered and hidden on demand, so its tip can be shown
                    // without the panel itself.
                    if(null == LevelChoicePanelLogic.m_pIns)
                    {
                        UILogic.m_pIns.RegistPanel(PANEL_NAME.CHOICELEVEL_PANEL, "LevelChoicePanel");
						LevelChoicePanelLogic.m_pIns.gameObject.SetActive(false);
                    }

					if (RoleGiftManager.Instance.AllowEnterLevelWhenFull)
					{
						LevelChoicePanelLogic.m_pIns.ShowOldFullBoxTip(enterLevel);
					}
					else
					{
						LevelChoicePanelLogic.m_pIns.ShowFullBoxTip(enterLevel);
					}

                    return;
                }
            enterLevel();
        }
        else if(curClothInfo.IntoPanel == PANEL_NAME.PKLOTTERY_PANEL)
        {
            if (!PKActivityManager.Instance.IsActive())
            {          
                PopPackageLogic.m_pIns.ShowRequestFail("PK活动暂未开启，请稍后再试！");
                return ;
            }

            // Unregistered users get the registration panel, titled for PK entry with a random
            // name filled in, instead of the lottery.
            if(UserAccount.Instance.IsRegisted == false)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.REGIST_PANEL, "RegistPanel");
                UILogic.m_pIns.BringIn(PANEL_NAME.REGIST_PANEL);
                UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);

                RegistPanel.m_pIns.InitTitle("加入PK赛", PANEL_NAME.PKENTERANCEPANEL);
                RegistPanel.m_pIns.Invoke_RndUserName();
            }
            else
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.PKLOTTERY_PANEL, "PKLotteryPanel");

                GameRunningData.m_pIns.RegistPKLottery();

                UILogic.m_pIns.BringIn(PANEL_NAME.PKLOTTERY_PANEL);
                UILogic.m_pIns.PushPanel(PANEL_NAME.CHARACTER_PANEL);

                PKLotteryPanel.m_pIns.PlayLotterySound();
                // Ticket types 1 and 2 are labelled below. Type 0 switches to the Cu lottery, and
                // any other value falls back to the same Ag lottery as 1.
                if (curClothInfo.TicketType == 1)
                {
                    //白银票箱
                    PKLotteryPanel.m_pIns.Invoke_SwitchAgLottery();
                }
                else if (curClothInfo.TicketType == 2)
                {
                    //黄金票箱
                    PKLotteryPanel.m_pIns.Invoke_SwitchAuLottery();
                }
                else if (curClothInfo.TicketType == 0)
                {
                    PKLotteryPanel.m_pIns.Invoke_SwitchCuLottery();
                }
                else
                {
                    PKLotteryPanel.m_pIns.Invoke_SwitchAgLottery();
                }

            }
            
        }else if(curClothInfo.IntoPanel == PANEL_NAME.LANTERNSHOPPANEL)
        {
            CharacterPanelLogic.m_pIns.Invoke_EnterLanternShop();
        }
        else if (curClothInfo.IntoPanel == PANEL_NAME.VIPSYSTEM_PANEL)
        {
            CharacterPanelLogic.m_pIns.Invoke_EnterVipSystemPanel();
        }
        else if (curClothInfo.IntoPanel == PANEL_NAME.CHARACTER_PANEL)
        {
            // For each of the three suits, a hero not yet owned opens that hero's package popup;
            // otherwise the buy-suit popup opens for a fixed slot, FOURTH for BHFather and
            // BHMother and SECOND for IronFaceMan.
            if (curClothInfo.ClothType == ChipCategory.ChipType.BHFatherCloth_S)
            {
                if (GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.BHFather].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot)
                {
                    PopPackageLogic.m_pIns.ShowMrRightPackage(false);
                }
                else
                {
                    SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(RoleLogicNew.HeroType.BHFather,CLOTH_INDEX_TYPE.FOURTH);
                }
            }
            else if (curClothInfo.ClothType == ChipCategory.ChipType.MotherCloth_S)
            {
                if (GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.BHMother].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot)
                {
                    PopPackageLogic.m_pIns.ShowGoddesPackage(false);
                }
                else
                {
                    SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(RoleLogicNew.HeroType.BHMother, CLOTH_INDEX_TYPE.FOURTH);
                }
            }
            else if (curClothInfo.ClothType == ChipCategory.ChipType.IronFaceManCloth_B)
            {
                if (GameRunningData.m_pIns.LoadedHeroInfoMap[RoleLogicNew.HeroType.IronFaceMan].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot)
                {
                    PopPackageLogic.m_pIns.ShowIconFacePackage(false);
                }
                else
                {
                    SuitCharacterPanel.m_pInstance.ShowBuyNewSuitPop(RoleLogicNew.HeroType.IronFaceMan, CLOTH_INDEX_TYPE.SECOND);
                }
            }
        }
    }
}
