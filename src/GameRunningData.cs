using System.Collections.Generic;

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

    private IDictionary<int, LoadedHeroInfo> loadedHeroInfoMap;
    /// <summary>
    /// The eight roles (from 1) and whether the player has each, as stored under "HeroState" + role;
    /// the first role is had from the start.
    /// </summary>
    public IDictionary<int, LoadedHeroInfo> LoadedHeroInfoMap
    {
        get
        {
            if (loadedHeroInfoMap == null)
            {
                loadedHeroInfoMap = new Dictionary<int, LoadedHeroInfo>();
                for (int hero = 1; hero <= 8; hero++)
                {
                    LoadedHeroInfo info = new LoadedHeroInfo();
                    info.RoleRunningInfoObj.HeroState = (ChipCategory.HeroState)LocalInfoLogic.m_pIns.GetInt("HeroState" + hero,
                        hero == GameLogicNew.RoleLogicNew.HeroType.BHSon ? (int)ChipCategory.HeroState.Have : (int)ChipCategory.HeroState.HaveNot);
                    loadedHeroInfoMap[hero] = info;
                }
            }
            return loadedHeroInfoMap;
        }
    }

    /// <summary>
    /// The Unity-channel build, whose pay info is not the carrier SDK's: carrier item events are skipped.
    /// </summary>
    public bool m_bIsUnityVer;

    /// <summary>
    /// The Kugou channel build, whose carrier SDK shows its own loading when the character panel opens.
    /// </summary>
    public bool m_bIsKugouChannel;

    /// <summary>
    /// The hero the player runs with, stored through LocalInfoLogic.
    /// </summary>
    public int CurHeroType { get; private set; }

    /// <summary>
    /// Loads the saved game: the active hero and which heroes the player has.
    /// </summary>
    public void InitArchiveLogic()
    {
        CurHeroType = LocalInfoLogic.m_pIns.GetInt("CurHeroType", GameLogicNew.RoleLogicNew.HeroType.BHSon);
        loadedHeroInfoMap = null;
    }

    /// <summary>
    /// Only a hero the player has can become the active one.
    /// </summary>
    public void ActiveHero(int _roleType)
    {
        if (LoadedHeroInfoMap[_roleType].RoleRunningInfoObj.HeroState == ChipCategory.HeroState.HaveNot)
        {
            return;
        }
        CurHeroType = _roleType;
        LocalInfoLogic.m_pIns.SetInt("CurHeroType", _roleType);
        if (RoleControl.m_pIns != null)
        {
            RoleRunLogic.m_pIns.ModelLogicObj.LoadModel(RoleControl.m_pIns.transform, _roleType);
        }
    }

    public void UnlockHero(int _roleType)
    {
        LoadedHeroInfoMap[_roleType].RoleRunningInfoObj.HeroState = ChipCategory.HeroState.Have;
        LocalInfoLogic.m_pIns.SetInt("HeroState" + _roleType, (int)ChipCategory.HeroState.Have);
    }

    /// <summary>
    /// The options the player set (sound on or off), read when the options panel first opens.
    /// </summary>
    public bool SoundOn { get; private set; }

    public void RegistOption()
    {
        SoundOn = LocalInfoLogic.m_pIns.GetInt("SoundOn", 1) != 0;
    }

    public class Question
    {
        public string Ask;
        public string Answer;
    }

    /// <summary>
    /// The question table (Resources/CSV/Question), read once when the questions are first opened.
    /// </summary>
    public IList<Question> QuestionLst { get; private set; }

    public void RegistQuestion()
    {
        if (QuestionLst == null)
        {
            QuestionLst = CSVTools.LoadAndAnalyse<Question>("CSV/Question");
        }
    }

    public const int MAX_ROLE_LEVEL = 60;

    public readonly CollectionManager CollectionManager = new CollectionManager();

    public bool RoleLevelMax(int _roleType)
    {
        return LocalInfoLogic.m_pIns.GetInt("RoleLevel" + _roleType, 1) >= MAX_ROLE_LEVEL;
    }

    public void UpdateGold(int _add)
    {
        LocalInfoLogic.m_pIns.SetInt("Gold", LocalInfoLogic.m_pIns.GetInt("Gold", 0) + _add);
    }

    // While the server's double-reward activity runs, runs pay more gold and gems.
    public bool m_bIsActivityAwared;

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
    /// Spends collected items (lanterns) in an exchange; too few are not spent.
    /// </summary>
    public void LanternExchange(STUDY_ITEM_TYPE _type, int _num)
    {
        PersistantCollectionItem item = CollectionManager.PersistantCollectionMap[_type];
        if (item.ItemCount >= _num)
        {
            item.ItemCount -= _num;
        }
    }

    /// <summary>
    /// Gold and gems go to the purse; other items to the collection.
    /// </summary>
    public void AcceptReward(STUDY_ITEM_TYPE _type, int _num)
    {
        if (_type == STUDY_ITEM_TYPE.GOLD)
            UpdateGold(_num);
        else if (_type == STUDY_ITEM_TYPE.GEM)
            UpdateGem(_num);
        else
            CollectionManager.PersistantCollectionMap[_type].ItemCount += _num;
    }

    /// <summary>
    /// The level the next run plays.
    /// </summary>
    public int CurLevelID { get; private set; }

    public void InitLevelInfo(int _levelID)
    {
        CurLevelID = _levelID;
    }

    /// <summary>
    /// The PK lottery's table, read once when the lottery is first opened.
    /// </summary>
    public LotteryConfig PKLotteryConfig { get; private set; }

    public void RegistPKLottery()
    {
        if (PKLotteryConfig == null)
        {
            PKLotteryConfig = new LotteryConfig();
        }
    }
}
