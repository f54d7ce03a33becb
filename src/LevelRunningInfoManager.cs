public class LevelRunningInfoManager : Singleton<LevelRunningInfoManager>
{
    private LevelRunningInfoManager() { }

    /// <summary>
    /// How many level runs failed (kept through LocalInfoLogic).
    /// </summary>
    public void FailLevel(LevelRunningInfo _levelInfo)
    {
        LocalInfoLogic.m_pIns.SetInt("LevelFailTimes", LocalInfoLogic.m_pIns.GetInt("LevelFailTimes", 0) + 1);
    }

    /// <summary>
    /// The last level the player has reached, as saved.
    /// </summary>
    public int LevelProgress
    {
        get { return LocalInfoLogic.m_pIns.GetInt("LevelProgress", 0); }
    }

    /// <summary>
    /// The levels up to the progress and the stars each has earned, as saved under "LevelStar" + level.
    /// </summary>
    public System.Collections.Generic.IDictionary<int, LevelRunningInfo> LevelInfoMap
    {
        get
        {
            System.Collections.Generic.IDictionary<int, LevelRunningInfo> map = new System.Collections.Generic.Dictionary<int, LevelRunningInfo>();
            for (int level = 0; level <= LevelProgress; level++)
            {
                map[level] = new LevelRunningInfo { LevelStar = (LevelLogic.STAR_TYPE)LocalInfoLogic.m_pIns.GetInt("LevelStar" + level, 0) };
            }
            return map;
        }
    }
}
