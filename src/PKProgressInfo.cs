/// <summary>
/// The PK match in progress: its theme decides which counter is the player's PK score
/// (1 length, 2 gold, 5 monster kills).
/// </summary>
public class PKProgressInfo
{
    public int CurThemeID;
}
