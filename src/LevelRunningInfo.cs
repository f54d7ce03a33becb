/// <summary>
/// A level's result as kept for the player: the stars earned.
/// </summary>
public class LevelRunningInfo
{
    public LevelLogic.STAR_TYPE LevelStar;
}
