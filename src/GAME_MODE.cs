/// <summary>
/// The modes a game can be in, with NONE as zero, the default.
/// </summary>
public enum GAME_MODE
{
    NONE,
    QINZI_MODE,
    PK_MODE,
    RANK_MODE,
    LEVEL_MODE,
    ENDLESS_MODE,
}
