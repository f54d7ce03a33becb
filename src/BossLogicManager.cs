/// <summary>
/// Keeps the logic of the boss met in the run now.
/// </summary>
public class BossLogicManager
{
    private static BossLogicManager _pIns;
    public static BossLogicManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new BossLogicManager();
            }
            return _pIns;
        }
    }

    public BossLogic CurBossLogic;
}
