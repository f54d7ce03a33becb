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

    private readonly System.Collections.Generic.Dictionary<int, HeroSuitInfo> heroSuitInfoMap = new System.Collections.Generic.Dictionary<int, HeroSuitInfo>();

    /// <summary>
    /// The previewed suit is the one last dressed on the character panel, locked or not.
    /// </summary>
    public HeroSuitInfo GetHeroSuitInfo(int _hero)
    {
        HeroSuitInfo info;
        if (!heroSuitInfoMap.TryGetValue(_hero, out info))
        {
            info = new HeroSuitInfo(_hero);
            heroSuitInfoMap[_hero] = info;
        }
        return info;
    }

    public CLOTH_INDEX_TYPE PreviewSuit(int _hero)
    {
        return GetHeroSuitInfo(_hero).PreviewSuit;
    }

    /// <summary>
    /// 1-based index of the previewed suit.
    /// </summary>
    public int PreviewSuitIndex(int _hero)
    {
        return ExMethod.GetSuitIndex(PreviewSuit(_hero));
    }
}
