using System;
using System.Collections.Generic;

public class RankLogic
{
    private static RankLogic _pIns;
    public static RankLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new RankLogic();
            }
            return _pIns;
        }
    }

    private IList<LocalRankItem> rivalLst;

    /// <summary>
    /// Set when the player's place in the local rank rose; the finish panel then leads to the rank
    /// first.
    /// </summary>
    public bool ForceSeeRank;

    /// <summary>
    /// The role of the best score, kept through LocalInfoLogic.
    /// </summary>
    public int BestRole
    {
        get { return LocalInfoLogic.m_pIns.GetInt("BestRole", 0); }
        set { LocalInfoLogic.m_pIns.SetInt("BestRole", value); }
    }

    /// <summary>
    /// The best score, counting the run being settled.
    /// </summary>
    public int PlayerBestScore
    {
        get { return Math.Max(GameRunningData.m_pIns.SingleStatisticsInfo.Score, RoleRunLogic.m_pIns.CurStatisticsInfo.Score); }
    }

    /// <summary>
    /// 1 + the rivals of CSV/LocalRank with a higher score.
    /// </summary>
    public int GetPlayerRank()
    {
        if (rivalLst == null)
        {
            rivalLst = CSVTools.LoadAndAnalyse<LocalRankItem>("CSV/LocalRank");
        }
        int rank = 1;
        foreach (LocalRankItem rival in rivalLst)
        {
            if (rival.Score > PlayerBestScore)
            {
                rank++;
            }
        }
        return rank;
    }

    /// <summary>
    /// Compares the place with the one kept from the last settlement (last of all at first).
    /// </summary>
    public void WhetherRankingRise()
    {
        int rank = GetPlayerRank();
        if (rank < LocalInfoLogic.m_pIns.GetInt("PlayerRank", rivalLst.Count + 1))
        {
            ForceSeeRank = true;
        }
        LocalInfoLogic.m_pIns.SetInt("PlayerRank", rank);
    }

    /// <summary>
    /// Asks the server whether a contest runs, with its lists; offline the contest stays closed.
    /// </summary>
    public void Init()
    {
        Singleton<ServerLogic>.Instance.GetRankLstInfo(UserAccount.Instance.UID,
            _answer => Singleton<ClientRankLogic>.Instance.UpdateCurRankLst(LitJson.JsonMapper.ToObject(_answer.Split('|')[1]), false),
            _fail => UnityEngine.Debug.Log("Rank info not received: " + _fail));
    }
}
