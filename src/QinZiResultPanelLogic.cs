using UnityEngine;

/// <summary>
/// The parent-child contest's result panel.
/// </summary>
public class QinZiResultPanelLogic : MonoBehaviour
{
    private static QinZiResultPanelLogic _pIns;
    public static QinZiResultPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.QINZIRESULT_PANEL, "QinZiResultPanel");
            }
            return _pIns;
        }
    }

    /// <summary>
    /// Whether the result show with the heroes' models is on.
    /// </summary>
    public bool InQinZiShowModel;

    void Awake()
    {
        _pIns = this;
    }
}
