/// <summary>
/// The level being played.
/// </summary>
public class LevelStatistic
{
    private static LevelStatistic _pIns;
    public static LevelStatistic m_pIns
    {
        get
        {
            // Created on first read and shared afterwards; it needs no scene object.
            if (_pIns == null)
            {
                _pIns = new LevelStatistic();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// Starts as a fresh info whose LevelStar is NONE, zero.
    /// </summary>
    public LevelRunningInfo CurLevelRunningInfo = new LevelRunningInfo();
}
