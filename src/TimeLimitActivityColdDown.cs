/// <summary>
/// The limited-activity countdown; it starts when the player leaves the menu for a run.
/// </summary>
public class TimeLimitActivityColdDown
{
    private static TimeLimitActivityColdDown _instance;
    public static TimeLimitActivityColdDown instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TimeLimitActivityColdDown();
            }
            return _instance;
        }
    }

    public bool m_bIsStart;
}
