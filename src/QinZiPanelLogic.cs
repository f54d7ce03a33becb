using UnityEngine;

public class QinZiPanelLogic : MonoBehaviour
{
    private static QinZiPanelLogic _pIns;
    public static QinZiPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.QINZI_PANEL, "QinZiPanel");
            }
            return _pIns;
        }
    }

    void Awake()
    {
        _pIns = this;
    }

    public void ShowQinZi(bool _show)
    {
        gameObject.SetActive(_show);
    }
}
