/*
 * Holds one lottery item's type, name, description and per-level effect values, and builds its
 * level-specific description text.
 */
using System.Collections.Generic;

public class LotteryItem
{
    public LotteryItem(LotteryItemType _liType, string _name, string _desc)
    {
        LIType = _liType;
        Name = _name;
        Desc = _desc;
    }

    public LotteryItem(string _liTypeName, string _name, string _desc)
    {
        // The type name is converted to LotteryItemType.
        LIType = _liTypeName.Convert2EnumType<LotteryItemType>();
        Name = _name;
        Desc = _desc;
    }

    public LotteryItemType LIType { get; private set; }
    public string Name { get; private set; }
    public string Desc { get; private set; }
   
    public IDictionary<int, float> LevelEVMap;

    public void SetMap(IDictionary<int, float> _map)
    {
        LevelEVMap = _map;
    }

    /// <summary>
    /// Replaces every "X" in Desc with the level's value, or with 1 when the level is absent. An EV
    /// of 1.5 turns "X" into "1.5".
    /// </summary>
    public string GetDetailDesc(int _level)
    {
        return Desc.Replace("X", LevelEVMap.GetValueByKey(_level, 1f).ToString());
    }
}
