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
    /// The last request failure told to the player.
    /// </summary>
    public string RequestFailText { get; private set; }

    public void ShowRequestFail(string _text)
    {
        RequestFailText = _text;
    }

    public bool ShowIconFacePackage(bool _autoPop)
    {
        return showPackage("IronFacePackageTip", Singleton<RoleGiftManager>.Instance.EnableIronFaceGift);
    }

    public bool ShowMrRightPackage(bool _autoPop)
    {
        return showPackage("MrRightPackageTip", Singleton<RoleGiftManager>.Instance.EnableGodGift);
    }

    public bool ShowGoddesPackage(bool _autoPop)
    {
        return showPackage("GoddesPackageTip", Singleton<RoleGiftManager>.Instance.EnableGodnessGift);
    }

    /// <summary>
    /// A package is shown only while its gift is on offer; true when shown.
    /// </summary>
    private bool showPackage(string _prefabName, GIFT_STATE_TYPE _giftState)
    {
        if (_giftState == GIFT_STATE_TYPE.NONE)
        {
            return false;
        }
        GameObject tip;
        if (!tipMap.TryGetValue(_prefabName, out tip) || tip == null)
        {
            tip = (GameObject)Object.Instantiate(Resources.Load(_prefabName));
            tipMap[_prefabName] = tip;
        }
        tip.SetActive(true);
        return true;
    }
}
