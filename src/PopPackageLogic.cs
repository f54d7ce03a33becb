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
    /// Redraws what is under _root (disabled and enabled again), so content that popped in meanwhile
    /// sits right over and under it.
    /// </summary>
    public void CallBack_RefreshUI(GameObject _root)
    {
        if (_root.activeSelf)
        {
            _root.SetActive(false);
            _root.SetActive(true);
        }
    }

    /// <summary>
    /// The waiting animation of a server request; _block also keeps taps off the screen meanwhile.
    /// </summary>
    public bool IsRequestCacheAnimShown { get; private set; }
    public bool IsRequestBlocking { get; private set; }

    public void ShowRequestCacheAnim(bool _show, bool _block)
    {
        IsRequestCacheAnimShown = _show;
        IsRequestBlocking = _block;
    }

    /// <summary>
    /// The message of the last failed request, as shown to the player.
    /// </summary>
    public string RequestFailMsg { get; private set; }

    public void ShowRequestFail(string _msg)
    {
        RequestFailMsg = _msg;
        Debug.LogWarning(_msg);
    }
}
