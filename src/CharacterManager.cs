using System.Collections.Generic;

/// <summary>
/// The characters shown on the character panel and the suit each is shown in.
/// </summary>
public class CharacterManager
{
    private static CharacterManager _pIns;
    public static CharacterManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new CharacterManager();
            }
            return _pIns;
        }
    }

    public readonly IDictionary<int, CLOTH_INDEX_TYPE> ShowSuitMap = new Dictionary<int, CLOTH_INDEX_TYPE>();

    public void ChangeThisSuit(int _hero, CLOTH_INDEX_TYPE _suit)
    {
        ShowSuitMap[_hero] = _suit;
    }
}
