using UnityEngine;

/// <summary>
/// The power-ups panel: one page per OptionItem, and the count of items that could be upgraded.
/// </summary>
public class PowerupsPanelLogic : MonoBehaviour
{
    private static PowerupsPanelLogic _pIns;
    public static PowerupsPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.POWERUPS_PANEL, "PowerupsPanel");
            }
            return _pIns;
        }
    }

    // Indexed by OptionItem.
    [SerializeField] GameObject[] optionPageArr;
    [SerializeField] UILabel couldUpgradeNumTxt;

    public OptionItem CurOptionItem { get; private set; }

    void Awake()
    {
        _pIns = this;
    }

    public void InitShow()
    {
        ExMethod.SetText(couldUpgradeNumTxt, Singleton<PowerupLogic>.Instance.CouldUpgradeItemNumbers);
        ShowOneOptionItem(OptionItem.Prop);
    }

    public void ShowOneOptionItem(OptionItem _item)
    {
        CurOptionItem = _item;
        for (int i = 0; i < optionPageArr.Length; i++)
        {
            optionPageArr[i].SetActive(i == (int)_item);
        }
    }
}
