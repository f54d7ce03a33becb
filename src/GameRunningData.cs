public class GameRunningData
{
    private static GameRunningData _pIns;
    public static GameRunningData m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new GameRunningData();
            }
            return _pIns;
        }
    }
}
