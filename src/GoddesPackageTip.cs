/*
 * Shows the Goddes gift package and plays a sound. The attached StrategyView is set up with the
 * RoleGiftManager's Godness gift state and finger guide flag. The buy and later buttons either go
 * to PayManager or close the panel.
 */
using UnityEngine;

public class GoddesPackageTip : MonoBehaviour
{
    StrategyView _curStrategyView = null;
    /// <summary>
    /// Looks up the StrategyView on this object the first time it is needed and caches it.
    /// </summary>
    protected StrategyView curStrategyView
    {
        get
        {
            if (null == _curStrategyView)
            {
                _curStrategyView = GetComponent<StrategyView>();
            }
            return _curStrategyView;
        }
    }

    public void Show(bool _state, bool _autoPop = false)
    {
        if (_state)
            SoundController.m_pIns.PlaySoundByName("LevelUp");

        gameObject.SetActive(_state);

        if (_state)
        {
            // The view is set up only after activation, so it is configured while the object is
            // active.
            curStrategyView.InitView(Singleton<RoleGiftManager>.Instance.EnableGodnessGift, Singleton<RoleGiftManager>.Instance.EnableGodnessFingerGuid, _autoPop);
        }
    }

    public void Invoke_BuyGoddesPackage()
    {
        PayManager.m_pIns.Invoke_BuyGoddesPackage(null, null);

        SoundController.m_pIns.PlaySoundByName("Button");
    }

    public void Invoke_NextTimes()
    {
        gameObject.SetActive(false);

        SoundController.m_pIns.PlaySoundByName("Button");
    }
}
