/// <summary>
/// One row of CSV/LevelBox: the road a level starts on.
/// </summary>
public class BoxLevelInfo
{
    public int LevelID;
    public RoadType InitSceneType;
}
