public class SuitManager : Singleton<SuitManager>
{
    private SuitManager() { }

    /// <summary>
    /// A hero's unlocked suits are stored as CLOTH_INDEX_TYPE flags through LocalInfoLogic; the first
    /// suit is had from the start.
    /// </summary>
    public bool SuitIsUnlock(int _hero, CLOTH_INDEX_TYPE _index)
    {
        return (LocalInfoLogic.m_pIns.GetInt("UnlockSuit" + _hero, (int)CLOTH_INDEX_TYPE.FIRST) & (int)_index) != 0;
    }
}
