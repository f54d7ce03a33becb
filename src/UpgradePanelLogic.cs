/*
 * Fills the upgrade panel's two labels with the current hero's name and HP level; the static
 * accessor makes the panel through UILogic the first time it is used.
 */
using UnityEngine;

/// <summary>
/// The role upgrade panel, showing the current role and its HP level.
/// </summary>
public class UpgradePanelLogic : MonoBehaviour
{
    private static UpgradePanelLogic _pIns;
    public static UpgradePanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                // RegistPanel instantiates the prefab, and the prefab's Awake sets _pIns before
                // this getter returns it.
                UILogic.m_pIns.RegistPanel(PANEL_NAME.UPGRADE_PANEL, "UpgradePanel");
            }
            return _pIns;
        }
    }

    [SerializeField] UILabel roleNameTxt;
    [SerializeField] UILabel hpLevelTxt;

    void Awake()
    {
        _pIns = this;
    }

    public void InitShow()
    {
        int hero = GameRunningData.m_pIns.CurHeroType;
        ExMethod.SetText(roleNameTxt, SuitCharacterPanel.m_pInstance.RoleNameMap[hero]);
        ExMethod.SetText(hpLevelTxt, RolePropertyManager.m_pIns.GetHeroPropertyLevelMap(hero)[GameLogicNew.RoleLogicNew.RolePropertyType.HP]);
    }
}
