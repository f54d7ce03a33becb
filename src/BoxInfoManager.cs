/// <summary>
/// The treasure boxes the player holds.
/// </summary>
public class BoxInfoManager : Singleton<BoxInfoManager>
{
    private BoxInfoManager() { }

    public readonly BoxRunningInfo BoxRunningInfo = new BoxRunningInfo();
}
