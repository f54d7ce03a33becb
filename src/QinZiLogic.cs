public class QinZiLogic
{
    private static QinZiLogic _pIns;
    public static QinZiLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new QinZiLogic();
            }
            return _pIns;
        }
    }

    public bool IsInQinZiMode;
}
