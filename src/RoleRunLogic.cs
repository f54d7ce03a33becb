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

    // The run starts on the paper plane (a flying start).
    public bool IBPaperPlane;
}
