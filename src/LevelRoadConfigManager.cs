public class LevelRoadConfigManager : Singleton<LevelRoadConfigManager>
{
    private LevelRoadConfigManager() { }
}
