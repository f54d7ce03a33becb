public class LevelTargetManager : Singleton<LevelTargetManager>
{
    private LevelTargetManager() { }

    public bool IsInLevelModel;
}
