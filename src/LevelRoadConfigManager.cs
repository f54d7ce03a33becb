public class LevelRoadConfigManager : Singleton<LevelRoadConfigManager>
{
    private LevelRoadConfigManager() { }

    public int CurLevelId;

    /// <summary>
    /// The level the next run plays.
    /// </summary>
    public void InitLevelInfo(int _levelID)
    {
        CurLevelId = _levelID;
    }
}
