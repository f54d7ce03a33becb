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
}
