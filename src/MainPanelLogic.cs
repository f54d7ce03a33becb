using UnityEngine;

public class MainPanelLogic : MonoBehaviour
{
    private static MainPanelLogic _pIns;
    public static MainPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIN_PANEL, "MainPanel");
            }
            return _pIns;
        }
    }

    void Awake()
    {
        _pIns = this;
    }
}
