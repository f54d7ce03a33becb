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

    // Extra gem and gold rates of the running double-reward activity, added to the X2 of rank and
    // endless runs.
    public float GemRate;
    public float CoinRate;
}
