using UnityEngine;

/// <summary>
/// The PK entrance: the four rooms with the player's free entries left today. Entering it turns the
/// PK mode on.
/// </summary>
public class PKEntrancePanelLogic : MonoBehaviour
{
    private static PKEntrancePanelLogic _pIns;
    public static PKEntrancePanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.PKENTERANCEPANEL, "PKEntrancePanel");
            }
            return _pIns;
        }
    }

    [SerializeField] private UILabel[] freeCountTxt;

    void Awake()
    {
        _pIns = this;
    }

    public void Init()
    {
        PKRunningLogic.m_pIns.BeInPKModel = true;
        for (int i = 0; i < freeCountTxt.Length; i++)
        {
            freeCountTxt[i].SetText(Singleton<VipRunningData>.Instance.GetcurRoomCount(i + 1));
        }
    }
}
