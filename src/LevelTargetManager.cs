public class LevelTargetManager : Singleton<LevelTargetManager>
{
    private LevelTargetManager() { }

    // The run being played is a level (not an endless run).
    public bool IsInLevelModel;
}
