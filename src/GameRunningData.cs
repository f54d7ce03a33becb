public class GameRunningData
{
    private static GameRunningData _pIns;
    public static GameRunningData m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new GameRunningData();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// The role played, kept through LocalInfoLogic (role 1 at first).
    /// </summary>
    public int CurHeroType
    {
        get { return LocalInfoLogic.m_pIns.GetInt("CurHeroType", 1); }
        set { LocalInfoLogic.m_pIns.SetInt("CurHeroType", value); }
    }

    // While the server's double-reward activity runs, runs pay more gold and gems.
    public bool m_bIsActivityAwared;
    // The build without the carrier's pay SDK: no carrier analytics then.
    public bool m_bIsUnityVer;

    // The top role level; at it, a role's runs pay double gold and gems.
    private const int ROLE_LEVEL_MAX = 10;

    public bool RoleLevelMax(int _heroType)
    {
        return LocalInfoLogic.m_pIns.GetInt("RoleLevel" + _heroType, 1) >= ROLE_LEVEL_MAX;
    }

    private CurStatistics singleStatisticsInfo;
    /// <summary>
    /// The best of each counter over single runs, kept through LocalInfoLogic ("Single" + name).
    /// </summary>
    public CurStatistics SingleStatisticsInfo
    {
        get
        {
            if (singleStatisticsInfo == null)
            {
                singleStatisticsInfo = loadStatistics("Single");
            }
            return singleStatisticsInfo;
        }
    }

    private CurStatistics totalStatisticsInfo;
    /// <summary>
    /// The sums of the counters over all runs, kept through LocalInfoLogic ("Total" + name).
    /// </summary>
    private CurStatistics TotalStatisticsInfo
    {
        get
        {
            if (totalStatisticsInfo == null)
            {
                totalStatisticsInfo = loadStatistics("Total");
            }
            return totalStatisticsInfo;
        }
    }

    public void UpdateTotalStatisticsInfo(CurStatistics _run)
    {
        CurStatistics total = TotalStatisticsInfo;
        total.Gold += _run.Gold;
        total.Gem += _run.Gem;
        total.Score += _run.Score;
        total.Length += _run.Length;
        total.MonsterKill += _run.MonsterKill;
        saveStatistics("Total", total);
    }

    /// <summary>
    /// Each best is raised to the run's value where the run did better.
    /// </summary>
    public void UpdateSingleStatisticsInfo(CurStatistics _run)
    {
        CurStatistics best = SingleStatisticsInfo;
        best.Gold = System.Math.Max(best.Gold, _run.Gold);
        best.Gem = System.Math.Max(best.Gem, _run.Gem);
        best.Score = System.Math.Max(best.Score, _run.Score);
        best.Length = System.Math.Max(best.Length, _run.Length);
        best.MonsterKill = System.Math.Max(best.MonsterKill, _run.MonsterKill);
        saveStatistics("Single", best);
    }

    private static CurStatistics loadStatistics(string _prefix)
    {
        CurStatistics info = new CurStatistics();
        info.Gold = LocalInfoLogic.m_pIns.GetInt(_prefix + "Gold", 0);
        info.Gem = LocalInfoLogic.m_pIns.GetInt(_prefix + "Gem", 0);
        info.Score = LocalInfoLogic.m_pIns.GetInt(_prefix + "Score", 0);
        info.Length = LocalInfoLogic.m_pIns.GetFloat(_prefix + "Length", 0f);
        info.MonsterKill = LocalInfoLogic.m_pIns.GetInt(_prefix + "MonsterKill", 0);
        return info;
    }

    private static void saveStatistics(string _prefix, CurStatistics _info)
    {
        LocalInfoLogic.m_pIns.SetInt(_prefix + "Gold", _info.Gold);
        LocalInfoLogic.m_pIns.SetInt(_prefix + "Gem", _info.Gem);
        LocalInfoLogic.m_pIns.SetInt(_prefix + "Score", _info.Score);
        LocalInfoLogic.m_pIns.SetFloat(_prefix + "Length", _info.Length);
        LocalInfoLogic.m_pIns.SetInt(_prefix + "MonsterKill", _info.MonsterKill);
    }

    /// <summary>
    /// The run's gold and gems go into the player's purse.
    /// </summary>
    public void UpdateCurrencyInfo(CurStatistics _run)
    {
        UpdateGold(_run.Gold);
        UpdateGem(_run.Gem);
    }

    /// <summary>
    /// Adds to the player's gems, kept through LocalInfoLogic ("Gem").
    /// </summary>
    public void UpdateGem(int _add)
    {
        LocalInfoLogic.m_pIns.SetInt("Gem", LocalInfoLogic.m_pIns.GetInt("Gem", 0) + _add);
    }

    /// <summary>
    /// Adds to the player's gold, kept through LocalInfoLogic ("Gold").
    /// </summary>
    public void UpdateGold(int _add)
    {
        LocalInfoLogic.m_pIns.SetInt("Gold", LocalInfoLogic.m_pIns.GetInt("Gold", 0) + _add);
    }
}
