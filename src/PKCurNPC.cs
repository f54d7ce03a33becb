/// <summary>
/// A rival NPC of a PK.
/// </summary>
public class PKCurNPC
{
    public int NPCLevel;
}
