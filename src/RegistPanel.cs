using UnityEngine;

public class RegistPanel : MonoBehaviour
{
    private static RegistPanel _pIns;
    public static RegistPanel m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.REGIST_PANEL, "RegistPanel");
            }
            return _pIns;
        }
    }

    void Awake()
    {
        _pIns = this;
    }
}
