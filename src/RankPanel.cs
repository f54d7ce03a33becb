using UnityEngine;

public class RankPanel : MonoBehaviour
{
    private static RankPanel _pIns;
    public static RankPanel m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.RANKLST_PANEL, "CurRankPanel");
            }
            return _pIns;
        }
    }

    void Awake()
    {
        _pIns = this;
    }
}
