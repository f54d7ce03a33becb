public class LevelRoadConfigManager : Singleton<LevelRoadConfigManager>
{
    private LevelRoadConfigManager() { }

    public int CurLevelId;
}
