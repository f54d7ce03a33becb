public class LevelTargetManager : Singleton<LevelTargetManager>
{
    private LevelTargetManager() { }
}
