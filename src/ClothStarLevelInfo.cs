using System.Collections.Generic;

/// <summary>
/// CSV/ClothStarLevel: how many levels a suit adds to the level a role needs for its wings.
/// </summary>
public class ClothStarLevelInfo : Singleton<ClothStarLevelInfo>
{
    private readonly IList<ClothStarLevel> levelLst;

    private ClothStarLevelInfo()
    {
        levelLst = CSVTools.LoadAndAnalyse<ClothStarLevel>("CSV/ClothStarLevel");
    }

    /// <summary>
    /// 0 for a suit the table does not list.
    /// </summary>
    public int getUpdateLevel(CLOTH_INDEX_TYPE _suit)
    {
        foreach (ClothStarLevel row in levelLst)
        {
            if (row.Suit == _suit)
            {
                return row.UpdateLevel;
            }
        }
        return 0;
    }
}
