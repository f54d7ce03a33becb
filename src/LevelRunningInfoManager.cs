public class LevelRunningInfoManager : Singleton<LevelRunningInfoManager>
{
    private LevelRunningInfoManager() { }

    /// <summary>
    /// The last level the player has reached.
    /// </summary>
    public int LevelProgress;

    public readonly System.Collections.Generic.IDictionary<int, LevelRunningInfo> LevelInfoMap = new System.Collections.Generic.Dictionary<int, LevelRunningInfo>();
}
