public class ActivityLogic
{
    private static ActivityLogic _pIns;
    public static ActivityLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new ActivityLogic();
            }
            return _pIns;
        }
    }
}
