/// <summary>
/// A hero as loaded from the archive, with its running state.
/// </summary>
public class LoadedHeroInfo
{
    public RoleRunningInfo RoleRunningInfoObj = new RoleRunningInfo();
}
