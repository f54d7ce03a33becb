/// <summary>
/// One period of a limited activity (Resources/CSV/Activity): week day 1 (Monday) to 7, start and
/// finish in minutes of the day, and its content "GOLD:n;GEM:m;" (the coin and gem rates).
/// </summary>
public class ActivityInfo : System.IComparable<ActivityInfo>
{
    public string Kind;
    public int WeekDayID;
    public int StartTime;
    public int FinishTime;
    public string ActivityContent;

    /// <summary>
    /// In week order: by day, then by start.
    /// </summary>
    public int CompareTo(ActivityInfo _other)
    {
        return WeekDayID != _other.WeekDayID ? WeekDayID.CompareTo(_other.WeekDayID) : StartTime.CompareTo(_other.StartTime);
    }
}
