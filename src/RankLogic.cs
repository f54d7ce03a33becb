public class RankLogic
{
    private static RankLogic _pIns;
    public static RankLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new RankLogic();
            }
            return _pIns;
        }
    }
}
