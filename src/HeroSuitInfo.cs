/// <summary>
/// One hero's suits: the one dressed (saved through LocalInfoLogic) and the one previewed.
/// </summary>
public class HeroSuitInfo
{
    private readonly int hero;

    public HeroSuitInfo(int _hero)
    {
        hero = _hero;
        PreviewSuit = DressedSuit;
    }

    public CLOTH_INDEX_TYPE DressedSuit
    {
        get { return (CLOTH_INDEX_TYPE)LocalInfoLogic.m_pIns.GetInt("SuitDressed" + hero, (int)CLOTH_INDEX_TYPE.FIRST); }
    }

    public CLOTH_INDEX_TYPE PreviewSuit { get; private set; }

    /// <summary>
    /// Previews the suit; an unlocked one is also worn from now on.
    /// </summary>
    public void DressOneSuit(CLOTH_INDEX_TYPE _index)
    {
        PreviewSuit = _index;
        if (SuitManager.Instance.SuitIsUnlock(hero, _index))
        {
            LocalInfoLogic.m_pIns.SetInt("SuitDressed" + hero, (int)_index);
        }
    }
}
