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

    /// <summary>
    /// Enters parent-child mode on this panel; going back returns to the panel it was started from.
    /// </summary>
    public void Invoke_StartQinZi()
    {
        QinZiLogic.m_pIns.IsInQinZiMode = true;
        PANEL_NAME from = UILogic.m_pIns.CurPanelName;
        UILogic.m_pIns.BringIn(PANEL_NAME.QINZI_PANEL);
        UILogic.m_pIns.PushPanel(from);
        SoundController.m_pIns.PlaySoundByName("Button");
    }
}
