public class GameUIController
{
    private static GameUIController _pIns;
    public static GameUIController m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new GameUIController();
            }
            return _pIns;
        }
    }
}
