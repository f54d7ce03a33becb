public class RoleRunLogic
{
    private static RoleRunLogic _pIns;
    public static RoleRunLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new RoleRunLogic();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// The counters of the current run; a new run starts a new one.
    /// </summary>
    public CurStatistics CurStatisticsInfo = new CurStatistics();
}
