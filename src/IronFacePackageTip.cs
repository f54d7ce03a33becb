/*
 * Offers the IronFaceMan package only while that hero is not owned. It sets up the attached
 * StrategyView with the RoleGiftManager's iron face gift state and finger guide flag. On close, it
 * hands control back to PopPackageLogic and may start the game.
 */
using UnityEngine;

public class IronFacePackageTip : MonoBehaviour
{
    PopPackageLogic popPackageLogic;

    [SerializeField]
    UISprite ironFaceRMBSpr;

    StrategyView _curStrategyView = null;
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

    /// <summary>
    /// Must be called before Invoke_CloseIconFacePackage, which calls through this reference.
    /// </summary>
    public void Init(PopPackageLogic _popPackageLogic)
    {
        popPackageLogic = _popPackageLogic;
    }

    public bool ShowIconFacePackage(bool _autoPop = false)
    {
        // Returns true only when the panel was actually shown, which happens when the hero is not
        // owned yet.
        if (GameRunningData.m_pIns.LoadedHeroInfoMap[GameLogicNew.RoleLogicNew.HeroType.IronFaceMan].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot)
        {
            SoundController.m_pIns.PlaySoundByName("GetProp");

            gameObject.SetActive(true);

            curStrategyView.InitView(Singleton<RoleGiftManager>.Instance.EnableIronFaceGift, Singleton<RoleGiftManager>.Instance.EnableIronFaceFingerGuid, _autoPop);

            return true;
        }

        return false;
    }

    public void Invoke_BuyIronMan()
    {
        PayManager.m_pIns.Invoke_BuyIronMan(null, null);
    }

    public void Invoke_CloseIconFacePackage()
    {
        popPackageLogic.Invoke_CloseIconFacePackage();

        // When the character panel is waiting on this unlock before a run, closing the package
        // goes straight on to starting the game.
        if (CharacterPanelLogic.m_pIns.ShowNeedUnlockBeforeStartGame)
        {
            CharacterPanelLogic.m_pIns.Invoke_StartGame();
        }
    }
}
