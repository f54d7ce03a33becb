/// <summary>
/// Keeps the logic of the chest monster met in the run now.
/// </summary>
public class ChestMonsterLogicManager
{
    private static ChestMonsterLogicManager _pIns;
    public static ChestMonsterLogicManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new ChestMonsterLogicManager();
            }
            return _pIns;
        }
    }

    public ChestMonsterLogic CurChestMonsterLogic;
}
