using System.Collections.Generic;

/// <summary>
/// CSV/LevelBox: what each level starts with.
/// </summary>
public class BoxContentManager : Singleton<BoxContentManager>
{
    private readonly IList<BoxLevelInfo> levelLst;

    private BoxContentManager()
    {
        levelLst = CSVTools.LoadAndAnalyse<BoxLevelInfo>("CSV/LevelBox");
    }

    /// <summary>
    /// The level's row, or null when the table does not list it.
    /// </summary>
    public BoxLevelInfo GetLevelInfo(int _levelID)
    {
        foreach (BoxLevelInfo info in levelLst)
        {
            if (info.LevelID == _levelID)
            {
                return info;
            }
        }
        return null;
    }
}
