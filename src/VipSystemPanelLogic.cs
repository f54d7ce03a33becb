/*
 * Fills the VIP info panel from the stored VIP level each time it is enabled: the level badge, the
 * daily count labels, one effect and one award object, the tips, the buy button and finally the
 * strategy view. The current level indexes the tag map and both object arrays, so each needs an
 * entry for every level from 0 to 3. OnDisable clears the panel flag and runs a stored close
 * callback once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class VipSystemPanelLogic : BaseWin
{
	public static VipSystemPanelLogic m_pIns=null;
	// 当前VipLevel的标识
	public UISprite ViplevelLogoSprite;
	// 每日可领取数
	public UILabel[] VipEverydayGetNums;
	// 特效物体数组
	public GameObject[] VIpEffect_Objs;
	// 奖励物体gameobject
	public GameObject[] VIpAward_Objs;

	// vipinfo
	public UILabel BtnDec_Text;
	public UILabel BtnText;
	public UILabel BuyItemNameText;
	public UISprite BtnBg;
	// 当前VIp等级的标识文本图片
	private IDictionary<int, string> ViplevelTagMap = new Dictionary<int, string>(){
		{0,"Icon_Gold Vip"},
		{1,"Icon_Platinum Vip"},
		{2,"Icon_Diamonds Vip"},
		{3,"Icon_Diamonds Vip"}
	};

	/// <summary>
	/// 是否是vipinfopanel标识，在购买6元礼包是否还停留在本界面判断
	/// </summary>
	public bool m_bIsVipInfoPanel = false;

	// 黄金装备的提示物体
	public GameObject GoldVipTipObj;
	public GameObject NomalTipObj;
	
	// 回调
	private Action callbackWhenClose;
	
	private VipStrategyView _curStrategyView;

    void Awake()
	{
		m_pIns = this;
	}
	
	void Start()
	{
	}
	
	/// <summary>
	/// 外界调用来让此panel 绘制自身
	/// </summary>
	public void OnEnter(Action _callback = null)
	{
		callbackWhenClose = _callback;

		GoldVipTipObj.SetActive (false);
		NomalTipObj.SetActive (false);

		int curVipLevel = Singleton<VipRunningData>.Instance.CurVipLevel;

		ViplevelLogoSprite.spriteName = ViplevelTagMap[curVipLevel];
		for(int i=0;i<VipEverydayGetNums.Length;i++)
		{
			// Shows the next level's count below 3 and the level itself at 3: level 0 shows 1,
			// level 2 shows 3, and level 3 shows 3.
			ExMethod.SetText(VipEverydayGetNums[i],curVipLevel>=3?curVipLevel:curVipLevel+1);
		}

		if (curVipLevel == 0) {
			// At level 0 the gold tip appears only while that suit's fourth cloth is still locked.
			if(!Singleton<SuitManager>.Instance.SuitIsUnlock(8, CLOTH_INDEX_TYPE.FOURTH)){
				GoldVipTipObj.SetActive(true);
			}else{
				NomalTipObj.SetActive(true);
			}
		} else {
			NomalTipObj.SetActive(true);
		}

		for(int i=0;i<VIpEffect_Objs.Length;i++)
		{
			VIpEffect_Objs[i].SetActive(false);
		}
		VIpEffect_Objs[curVipLevel].SetActive(true);
		for(int i=0;i<VIpAward_Objs.Length;i++)
		{
			VIpAward_Objs[i].SetActive(false);
		}
		VIpAward_Objs[curVipLevel].SetActive(true);
		
		initBtnAndTip(curVipLevel);

        // 界面刷新
        curStrategyView.InitView(Singleton<RoleGiftManager>.Instance.CurVIPGiftType, Singleton<RoleGiftManager>.Instance.EnableVIPFingerGuid, false,
            Singleton<VipRunningData>.Instance, Singleton<TutorialControl>.Instance.IsTutorialEnable);
	}
	
	void OnEnable()
	{
		// OnEnter runs here with no callback, which replaces any stored one; a close callback
		// survives only if OnEnter(callback) is called after enabling.
		OnEnter ();
		 m_bIsVipInfoPanel = true;
	}
	
	void OnDisable(){
		m_bIsVipInfoPanel = false;
		if (callbackWhenClose != null) {
			callbackWhenClose();
			callbackWhenClose = null;
		}
	}

	private void initBtnAndTip(int _vipLevel)
	{
		// Levels 0 to 2 advertise the next tier; at 3 or above the price text, item name and
		// button background are hidden.
		if(_vipLevel==0)
		{
			ExMethod.SetText(BtnDec_Text, "仅需6元");
			ExMethod.SetText(BuyItemNameText,"黄金VIP");
		}
		else if(_vipLevel == 1)
		{
			ExMethod.SetText(BtnDec_Text,"仅需6元");
			ExMethod.SetText(BuyItemNameText,"白金VIP");
		}
		else if(_vipLevel == 2)
		{
			ExMethod.SetText(BtnDec_Text,"仅需6元");
			ExMethod.SetText(BuyItemNameText,"钻石VIP");
		}
		else
		{
			BtnDec_Text.gameObject.SetActive(false);
			BuyItemNameText.gameObject.SetActive(false);
			BtnBg.enabled = false;
		}
	}

	public void Invoke_Buy()
	{
		// No purchase is offered at the maximum level.
		if(Singleton<VipRunningData>.Instance.IsMaxVipLevel)
		{
			return;
		}
		PopPackageLogic.m_pIns.Invoke_ButtomVipTipBuy();
	}

	public void Invoke_InVipInfoPannelBuy()
	{
		if(Singleton<VipRunningData>.Instance.IsMaxVipLevel)
		{
			return;
		}
		
		m_bIsVipInfoPanel = true;
		PopPackageLogic.m_pIns.Invoke_ButtomVipTipBuy();
	}

	/// <summary>
	/// 关掉vipinfo界面
	/// </summary>
	public void Invoke_CloseVipinfoPanel()
	{
		UILogic.m_pIns.BringLastPanelIn();
		m_bIsVipInfoPanel = false;
		
		SoundController.m_pIns.PlaySoundByName("Button");
	}

	protected VipStrategyView curStrategyView 
	{
		get 
		{
			// Fetched once from the same object and cached.
			if (null == _curStrategyView) 
			{
				_curStrategyView = GetComponent<VipStrategyView>();
			}
			
			return _curStrategyView;
		}
	}
}
