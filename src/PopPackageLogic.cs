using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes and keeps the pop-up tips and packages, each from its prefab in Resources.
/// </summary>
public class PopPackageLogic
{
    private static PopPackageLogic _pIns;
    public static PopPackageLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new PopPackageLogic();
            }
            return _pIns;
        }
    }

    private readonly IDictionary<string, GameObject> tipMap = new Dictionary<string, GameObject>();

    private PopPackageLogic()
    {
        RegistTip<MaxLevelTip>("MaxLevelTip");
        RegistTip<MonthPackageTodayTip>("MonthPackageTodayTip").Init(this);
    }

    /// <summary>
    /// The tip made from Resources/<_prefabName>, made once and hidden until shown.
    /// </summary>
    public T RegistTip<T>(string _prefabName) where T : Component
    {
        GameObject tip;
        if (!tipMap.TryGetValue(_prefabName, out tip) || tip == null)
        {
            tip = LoadTip<T>(_prefabName).gameObject;
            tip.SetActive(false);
            tipMap[_prefabName] = tip;
        }
        return tip.GetComponent<T>();
    }

    /// <summary>
    /// A new tip from Resources/<_prefabName>, shown at once.
    /// </summary>
    public T LoadTip<T>(string _prefabName) where T : Component
    {
        GameObject tip = (GameObject)Object.Instantiate(Resources.Load(_prefabName));
        tip.name = _prefabName;
        return tip.GetComponent<T>();
    }

    /// <summary>
    /// Keeps a tip that lives in a panel, hidden until shown.
    /// </summary>
    public void RegistTip(GameObject _tip)
    {
        tipMap[_tip.name] = _tip;
        _tip.SetActive(false);
    }

    /// <summary>
    /// NGUI draws a widget tree anew when it is enabled again: a window whose tween has finished is
    /// redrawn with what popped in meanwhile. A hidden window stays hidden.
    /// </summary>
    public void CallBack_RefreshUI(GameObject _root)
    {
        if (_root != null && _root.activeSelf)
        {
            _root.SetActive(false);
            _root.SetActive(true);
        }
    }

    /// <summary>
    /// Offers the iron-face hero while it is locked; returns whether the offer shows.
    /// </summary>
    public bool ShowIconFacePackage(bool _autoPop)
    {
        IronFacePackageTip tip = RegistTip<IronFacePackageTip>("IronFacePackageTip");
        tip.Init(this);
        return tip.ShowIconFacePackage(_autoPop);
    }

    /// <summary>
    /// Offers the father's pack while the player does not have him; returns whether it shows.
    /// </summary>
    public bool ShowMrRightPackage(bool _autoPop)
    {
        if (heroOwned(GameLogicNew.RoleLogicNew.HeroType.BHFather))
        {
            return false;
        }
        RegistTip<MrRightPackageTip>("MrRightPackageTip").Show(true, _autoPop);
        return true;
    }

    /// <summary>
    /// Offers the mother's pack while the player does not have her; returns whether it shows.
    /// </summary>
    public bool ShowGoddesPackage(bool _autoPop)
    {
        if (heroOwned(GameLogicNew.RoleLogicNew.HeroType.BHMother))
        {
            return false;
        }
        RegistTip<GoddesPackageTip>("GoddesPackageTip").Show(true, _autoPop);
        return true;
    }

    private bool heroOwned(int _hero)
    {
        return GameRunningData.m_pIns.LoadedHeroInfoMap[_hero].RoleRunningInfoObj.HeroState != ChipCategory.HeroState.HaveNot;
    }

    public void Invoke_CloseIconFacePackage()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        RegistTip<IronFacePackageTip>("IronFacePackageTip").gameObject.SetActive(false);
    }

    public void Invoke_CloseDiscountIconFacePackage()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        RegistTip<IronFaceDiscountTip>("IronFaceDiscountTip").gameObject.SetActive(false);
    }

    public void Invoke_CloseMaxLevel()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        RegistTip<MaxLevelTip>("MaxLevelTip").gameObject.SetActive(false);
    }

    /// <summary>
    /// Buys the next VIP level; the level rises only when billing answers paid.
    /// </summary>
    public void Invoke_ButtomVipTipBuy()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        PayManager.m_pIns.Pay(PayType.Item5, Singleton<VipRunningData>.Instance.UpdateVipLevel, null, null);
    }

    /// <summary>
    /// The last request failure told to the player.
    /// </summary>
    public string RequestFailText { get; private set; }

    public void ShowRequestFail(string _text)
    {
        RequestFailText = _text;
    }

    // The iron-face offer was popped on the way into PK.
    public bool IsShowPKIF;

    /// <summary>
    /// The loading animation while a request is out (a bare window, no script of its own).
    /// </summary>
    public void ShowRequestCacheAnim(bool _show, bool _blockInput)
    {
        RegistTip<Transform>("RequestCacheAnim").gameObject.SetActive(_show);
    }

    /// <summary>
    /// The two-button failure tip: title, text, a note and the two buttons' texts; each button runs its
    /// callback (if any) and closes the tip.
    /// </summary>
    public string FailTipText { get; private set; }
    private System.Action failTipYes, failTipNo;

    public void ShowFailTip(string _title, string _content, string _note, string _noText, string _yesText, string _extra,
                            System.Action _yes, System.Action _no)
    {
        FailTipText = string.Join(" / ", new[] { _title, _content, _note, _noText, _yesText, _extra }).TrimEnd(' ', '/');
        failTipYes = _yes;
        failTipNo = _no;
        RegistTip<Transform>("FailTip").gameObject.SetActive(true);
    }

    public void Invoke_FailTipYes()
    {
        closeFailTip(failTipYes);
    }

    public void Invoke_FailTipNo()
    {
        closeFailTip(failTipNo);
    }

    private void closeFailTip(System.Action _callback)
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        RegistTip<Transform>("FailTip").gameObject.SetActive(false);
        if (_callback != null)
        {
            _callback();
        }
    }

    /// <summary>
    /// The high-billing offer: the mother's pack while she is not had, else the father's.
    /// </summary>
    public void ShowGodGoddesPackage(bool _autoPop)
    {
        if (!ShowGoddesPackage(_autoPop))
        {
            ShowMrRightPackage(_autoPop);
        }
    }

    /// <summary>
    /// The small-billing offer: the iron-face hero at a discount, while he is not had.
    /// </summary>
    public void ShowSpecialOfferPackage(bool _autoPop)
    {
        if (!heroOwned(GameLogicNew.RoleLogicNew.HeroType.IronFaceMan))
        {
            RegistTip<IronFaceDiscountTip>("IronFaceDiscountTip").gameObject.SetActive(true);
        }
    }

    public void Invoke_OpenLimitActivityIntro()
    {
        LimitActivityTip tip = RegistTip<LimitActivityTip>("LimitActivityTip");
        tip.gameObject.SetActive(true);
        tip.OpenLimitActivityTip(ActivityLogic.m_pIns);
    }
}
