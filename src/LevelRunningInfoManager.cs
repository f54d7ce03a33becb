public class LevelRunningInfoManager : Singleton<LevelRunningInfoManager>
{
    private LevelRunningInfoManager() { }
}
