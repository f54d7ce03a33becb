public class PKActivityManager : Singleton<PKActivityManager>
{
    private PKActivityManager() { }

    /// <summary>
    /// The PK contest runs on the server's time, so it is open only while that time is known.
    /// </summary>
    public bool IsActive()
    {
        return Singleton<ServerTimeManager>.Instance.TickEnable;
    }
}
