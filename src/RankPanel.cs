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

    [SerializeField] GameObject curRankLstObj;
    [SerializeField] GameObject lastRankLstObj;

    public void Invoke_ShowCurRankLst()
    {
        curRankLstObj.SetActive(true);
        lastRankLstObj.SetActive(false);
    }

    public void Invoke_ShowLastRankLst()
    {
        curRankLstObj.SetActive(false);
        lastRankLstObj.SetActive(true);
    }
}
