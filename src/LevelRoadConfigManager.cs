public class LevelRoadConfigManager : Singleton<LevelRoadConfigManager>
{
    private LevelRoadConfigManager() { }

    public int CurLevelId { get; private set; }

    public void InitLevelInfo(int _levelID)
    {
        CurLevelId = _levelID;
    }
}
