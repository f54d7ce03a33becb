/// <summary>
/// A hero's state in the running game: whether the player has it.
/// </summary>
public class RoleRunningInfo
{
    public ChipCategory.HeroState HeroState;
}
