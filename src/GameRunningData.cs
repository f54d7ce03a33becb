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
