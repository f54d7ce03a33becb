/// <summary>
/// State of the game in progress.
/// </summary>
public class GameRunningInfo : Singleton<GameRunningInfo>
{
    private GameRunningInfo() { }

    /// <summary>
    /// The suit the current PK rival wears.
    /// </summary>
    public CLOTH_INDEX_TYPE PKClothIndexType4NPC = CLOTH_INDEX_TYPE.FIRST;
}
