using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Helpers and extension methods shared by the panels and the data loaders.
/// </summary>
public static class ExMethod
{
    public static void SetText(this UILabel _label, string _text)
    {
        _label.text = _text;
    }

    public static void SetText(this UILabel _label, int _num)
    {
        _label.text = _num.ToString();
    }

    /// <summary>
    /// The value under the key, or the default when the key is absent.
    /// </summary>
    public static TValue GetValueByKey<TKey, TValue>(this IDictionary<TKey, TValue> _map, TKey _key, TValue _default = default(TValue))
    {
        TValue value;
        return _map.TryGetValue(_key, out value) ? value : _default;
    }

    public static string GetAttributeValue(this XmlElement _element, string _name, string _default)
    {
        return _element.HasAttribute(_name) ? _element.GetAttribute(_name) : _default;
    }

    /// <summary>
    /// "GOLD:1000;GEM:20;" gives a GOLD 1000 and a GEM 20 pair; empty parts are skipped.
    /// </summary>
    public static CurrencyTypeValuePair[] Conver2CurrencyTypeValuePairArr(this string _str)
    {
        List<CurrencyTypeValuePair> pairs = new List<CurrencyTypeValuePair>();
        foreach (string part in _str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = part.Split(':');
            pairs.Add(new CurrencyTypeValuePair(kv[0].Trim().Convert2EnumType<CURRENCY_TYPE>(), int.Parse(kv[1])));
        }
        return pairs.ToArray();
    }

    /// <summary>
    /// The enum member of that name (case ignored); an unknown name gives the enum's default.
    /// </summary>
    public static T Convert2EnumType<T>(this string _name) where T : struct
    {
        T value;
        return Enum.TryParse<T>(_name, true, out value) ? value : default(T);
    }

    /// <summary>
    /// 1-based index of a suit flag: FIRST 1, SECOND 2, THIRD 3, FOURTH 4.
    /// </summary>
    public static int GetSuitIndex(CLOTH_INDEX_TYPE _type)
    {
        int index = 1;
        for (int flag = (int)_type; flag > 1; flag >>= 1)
        {
            index++;
        }
        return index;
    }

    private static readonly Dictionary<ATLAS_TYPE, UIAtlas> atlasMap = new Dictionary<ATLAS_TYPE, UIAtlas>();

    /// <summary>
    /// Draws the sprite from the atlas of that type (one atlas object each, named after the type).
    /// </summary>
    public static void SetAtlas(this UISprite _sprite, ATLAS_TYPE _type)
    {
        UIAtlas atlas;
        if (!atlasMap.TryGetValue(_type, out atlas) || atlas == null)
        {
            atlas = new UnityEngine.GameObject(_type.ToString()).AddComponent<UIAtlas>();
            atlasMap[_type] = atlas;
        }
        _sprite.atlas = atlas;
    }

    /// <summary>
    /// Week day 1 (Monday) to 7 (Sunday) as the panels write it.
    /// </summary>
    public static string GetWeekDayDesc(int _weekDayID)
    {
        return "周" + "一二三四五六日".Substring((_weekDayID + 6) % 7, 1);
    }

    /// <summary>
    /// Minutes of the day as "hh:mm", e.g. 750 gives "12:30".
    /// </summary>
    public static string GetDayPeriod(int _minutes)
    {
        return (_minutes / 60).ToString("00") + ":" + (_minutes % 60).ToString("00");
    }

    /// <summary>
    /// The name an item is shown by.
    /// </summary>
    public static string GetDesc(this STUDY_ITEM_TYPE _type)
    {
        switch (_type)
        {
            case STUDY_ITEM_TYPE.GOLD: return "金币";
            case STUDY_ITEM_TYPE.GEM: return "糖果";
            case STUDY_ITEM_TYPE.LANTERN: return "灯笼";
            default: return string.Empty;
        }
    }
}
