using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;
using UnityEngine;

/// <summary>
/// The suit part of the character panel, with its offers: buying a new suit, unlocking a new role.
/// </summary>
public class SuitCharacterPanel : MonoBehaviour
{
    private static SuitCharacterPanel _pInstance;
    public static SuitCharacterPanel m_pInstance
    {
        get
        {
            if (_pInstance == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.CHARACTER_PANEL, "CharacterPanel");
            }
            return _pInstance;
        }
    }

    [SerializeField] private GameObject buyNewSuitPop;
    [SerializeField] private UILabel buyNewSuitPrice;
    [SerializeField] private UISprite buyNewSuitPriceIcon;
    [SerializeField] private GameObject unlockNewRolePop;

    /// <summary>
    /// The pops are tips with their price in them: hidden until shown, over whichever panel is up.
    /// </summary>
    void Awake()
    {
        _pInstance = this;
        buyNewSuitPrice.transform.parent = buyNewSuitPriceIcon.transform.parent = buyNewSuitPop.transform;
        buyNewSuitPop.transform.parent = unlockNewRolePop.transform.parent = null;
        PopPackageLogic.m_pIns.RegistTip(buyNewSuitPop);
        PopPackageLogic.m_pIns.RegistTip(unlockNewRolePop);
    }

    /// <summary>
    /// Role type to the role's name, as the HeroType members name them.
    /// </summary>
    public readonly IList<string> RoleNameMap = HeroType.Names;

    /// <summary>
    /// Offers the suit at its price.
    /// </summary>
    public void ShowBuyNewSuitPop(int _hero, CLOTH_INDEX_TYPE _suit)
    {
        Cloth cloth = ClothInfo.Instance.GetClothInfo(_hero, _suit);
        buyNewSuitPrice.SetText(cloth.PriceValue);
        buyNewSuitPriceIcon.spriteName = cloth.PriceType == CURRENCY_TYPE.GEM ? "Icon_Candy" : "Icon_Gold";
        buyNewSuitPop.SetActive(true);
    }

    public void ShowUnlockNewRolePop(int _hero)
    {
        unlockNewRolePop.SetActive(true);
    }

    public void Invoke_CloseBuyNewSuitPop()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        buyNewSuitPop.SetActive(false);
    }

    public void Invoke_CloseUnlockNewRolePop()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        unlockNewRolePop.SetActive(false);
    }
}
