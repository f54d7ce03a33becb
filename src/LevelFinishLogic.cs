/// <summary>
/// Keeps what a level run has earned until its end.
/// </summary>
public class LevelFinishLogic : Singleton<LevelFinishLogic>
{
    private LevelFinishLogic() { }

    public int CurLevelID { get; private set; }

    public LevelLogic.STAR_TYPE LevelStar { get; private set; }

    /// <summary>
    /// A new run of the current level starts with no star.
    /// </summary>
    public void InitLevelInfo()
    {
        CurLevelID = LevelRoadConfigManager.Instance.CurLevelId;
        LevelStar = LevelLogic.STAR_TYPE.NONE;
    }
}
