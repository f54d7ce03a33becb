public class PKLogic
{
    private static PKLogic _pIns;
    public static PKLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new PKLogic();
            }
            return _pIns;
        }
    }

    public PKProgressInfo PKProgressInfoObj = new PKProgressInfo();
}
