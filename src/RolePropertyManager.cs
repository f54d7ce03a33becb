using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;

/// <summary>
/// The level of each upgradable property of each role, kept through LocalInfoLogic (level 1 until
/// upgraded).
/// </summary>
public class RolePropertyManager
{
    private static RolePropertyManager _pIns;
    public static RolePropertyManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new RolePropertyManager();
            }
            return _pIns;
        }
    }

    public IDictionary<int, int> GetHeroPropertyLevelMap(int _heroType)
    {
        IDictionary<int, int> map = new Dictionary<int, int>();
        map[RolePropertyType.HP] = LocalInfoLogic.m_pIns.GetInt("HeroProperty" + _heroType + "_" + RolePropertyType.HP, 1);
        return map;
    }
}
