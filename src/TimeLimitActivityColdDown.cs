/// <summary>
/// The limited-activity countdown; it starts when the player leaves the menu for a run.
/// </summary>
public class TimeLimitActivityColdDown
{
    private static TimeLimitActivityColdDown _instance;
    public static TimeLimitActivityColdDown instance
    {
        get { return _instance ?? (_instance = new TimeLimitActivityColdDown()); }
    }

    public bool m_bIsStart;
}
