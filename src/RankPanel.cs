/*
 * Fills a fixed set of rank labels from ClientRankLogic's current or last list. Each Invoke sets
 * the title, then the rows. PreSet blanks both with an empty list before the server answers, so no
 * stale names show meanwhile.
 */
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

    [SerializeField] private UILabel titleTxt;
    [SerializeField] private UILabel[] rankItemTxt;

    /// <summary>
    /// Shown before the server answers: an empty list.
    /// </summary>
    public void PreSet()
    {
        titleTxt.SetText(string.Empty);
        showLst(new System.Collections.Generic.List<ClientRankLogic.RankItem>());
    }

    public void Invoke_ShowCurRankLst()
    {
        titleTxt.SetText("本期排行");
        showLst(Singleton<ClientRankLogic>.Instance.CurRankLst);
    }

    public void Invoke_ShowLastRankLst()
    {
        titleTxt.SetText("上期排行");
        showLst(Singleton<ClientRankLogic>.Instance.LastRankLst);
    }

    // One line per place, "1. name score"; places beyond the list are hidden.
    private void showLst(System.Collections.Generic.IList<ClientRankLogic.RankItem> _lst)
    {
        for (int i = 0; i < rankItemTxt.Length; i++)
        {
            // Labels past the list's end are hidden and emptied, so a shorter list leaves no old
            // rows behind; e.g. 3 items and 10 labels show only labels 0 to 2.
            rankItemTxt[i].gameObject.SetActive(i < _lst.Count);
            // The place is the index plus one, so item 0 reads "1. name score".
            rankItemTxt[i].SetText(i < _lst.Count ? (i + 1) + ". " + _lst[i].Name + " " + _lst[i].Score : string.Empty);
        }
    }
}
