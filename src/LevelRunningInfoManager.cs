public class LevelRunningInfoManager : Singleton<LevelRunningInfoManager>
{
    private LevelRunningInfoManager() { }

    /// <summary>
    /// The level failed last, and how many level runs failed (kept through LocalInfoLogic).
    /// </summary>
    public LevelRunningInfo LastFailedLevel { get; private set; }

    public void FailLevel(LevelRunningInfo _levelInfo)
    {
        LastFailedLevel = _levelInfo;
        LocalInfoLogic.m_pIns.SetInt("LevelFailTimes", LocalInfoLogic.m_pIns.GetInt("LevelFailTimes", 0) + 1);
    }

    /// <summary>
    /// The last level the player has reached.
    /// </summary>
    public int LevelProgress;

    public readonly System.Collections.Generic.IDictionary<int, LevelRunningInfo> LevelInfoMap = new System.Collections.Generic.Dictionary<int, LevelRunningInfo>();
}
