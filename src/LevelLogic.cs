/// <summary>
/// Level rules: the stars a level run earns, as flags.
/// </summary>
public static class LevelLogic
{
    [System.Flags]
    public enum STAR_TYPE
    {
        NONE = 0,
        STAR_1 = 1,
        STAR_2 = 2,
        STAR_3 = 4,
    }
}
