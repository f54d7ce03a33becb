using UnityEngine;

/// <summary>
/// The local rank panel: the player's best score and place among the rivals.
/// </summary>
public class RankPanelLogic : MonoBehaviour
{
    private static RankPanelLogic _pIns;
    public static RankPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.RANK_PANEL, "RankPanel");
            }
            return _pIns;
        }
    }

    [SerializeField] UILabel playerScoreTxt;
    [SerializeField] UILabel playerRankTxt;
    [SerializeField] GameObject rankRiseObj;

    void Awake()
    {
        _pIns = this;
    }

    public void UpdatePlayerScore()
    {
        ExMethod.SetText(playerScoreTxt, RankLogic.m_pIns.PlayerBestScore);
        ExMethod.SetText(playerRankTxt, RankLogic.m_pIns.GetPlayerRank());
    }

    /// <summary>
    /// Marks the rise of the player's place, shown when the panel is entered.
    /// </summary>
    public void RankRiseChange()
    {
        rankRiseObj.SetActive(true);
    }

    /// <summary>
    /// The rank has been seen, so the finish panel stops forcing it; from the finish panel, back
    /// returns there.
    /// </summary>
    public void EnterRankPanel(bool _fromFinishPanel)
    {
        UpdatePlayerScore();
        RankLogic.m_pIns.ForceSeeRank = false;
        if (_fromFinishPanel)
        {
            UILogic.m_pIns.PushPanel(PANEL_NAME.FINISH_PANEL);
        }
    }

    public void Invoke_Return()
    {
        rankRiseObj.SetActive(false);
        UILogic.m_pIns.BringLastPanelIn();
    }
}
