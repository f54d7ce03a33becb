/// <summary>
/// Each hero's suits: the unlocked ones as CLOTH_INDEX_TYPE flags and the one dressed, both saved
/// through LocalInfoLogic; the first suit is always unlocked. The previewed suit is the one last
/// dressed on the character panel, locked or not.
/// </summary>
public class SuitManager : Singleton<SuitManager>
{
    private SuitManager() { }

    private readonly System.Collections.Generic.Dictionary<int, HeroSuitInfo> heroSuitInfoMap = new System.Collections.Generic.Dictionary<int, HeroSuitInfo>();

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

    public bool SuitIsUnlock(int _hero, CLOTH_INDEX_TYPE _index)
    {
        return (GetHeroSuitInfo(_hero).UnlockedSuits & _index) == _index;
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
