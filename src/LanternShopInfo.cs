/*
 * Builds the lantern shop tables in its private constructor from the XML/LanternShop text
 * resource. Each Gift element becomes a LanternShop keyed by its Index, and each Suit element maps
 * a cloth type to its lantern price. Lookups then read only these two maps. GetGiftMap also checks
 * the saved "Gifts" + Index flag to drop exchanged buy-once gifts, and returns its result sorted
 * by index.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The lantern shop table, XML/LanternShop: the gifts, and the suits sold for lanterns.
/// </summary>
public class LanternShopInfo : Singleton<LanternShopInfo>
{
    private readonly IDictionary<int, LanternShop> giftMap = new Dictionary<int, LanternShop>();
    private readonly IDictionary<ChipCategory.ChipType, int> suitLanternMap = new Dictionary<ChipCategory.ChipType, int>();

    private LanternShopInfo()
    {
        XmlDocument doc = new XmlDocument();
        // If the resource is missing, the cast result is null and reading text throws; malformed
        // XML makes LoadXml throw.
        doc.LoadXml(((TextAsset)Resources.Load("XML/LanternShop")).text);
        foreach (XmlElement gift in doc.DocumentElement.GetElementsByTagName("Gift"))
        {
            // GetAttribute gives an empty string for a missing attribute, so a Gift without Index,
            // Group or LanternNum makes int.Parse throw. BuyOnce is set only by the exact text
            // "true", so "True" reads as false.
            LanternShop item = new LanternShop
            {
                Index = int.Parse(gift.GetAttribute("Index")),
                Group = int.Parse(gift.GetAttribute("Group")),
                LanternNum = int.Parse(gift.GetAttribute("LanternNum")),
                GiftName = gift.GetAttribute("GiftName"),
                IconName = gift.GetAttribute("IconName"),
                BuyOnce = gift.GetAttributeValue("BuyOnce", "false") == "true",
            };
            // Each content slot is read with a fallback passed as the second argument: "NONE" for
            // the item type and "0" for its count.
            item.GiftContent1 = gift.GetAttributeValue("GiftContent1", "NONE").Convert2EnumType<STUDY_ITEM_TYPE>();
            item.ContentNum1 = int.Parse(gift.GetAttributeValue("ContentNum1", "0"));
            item.GiftContent2 = gift.GetAttributeValue("GiftContent2", "NONE").Convert2EnumType<STUDY_ITEM_TYPE>();
            item.ContentNum2 = int.Parse(gift.GetAttributeValue("ContentNum2", "0"));
            item.GiftContent3 = gift.GetAttributeValue("GiftContent3", "NONE").Convert2EnumType<STUDY_ITEM_TYPE>();
            item.ContentNum3 = int.Parse(gift.GetAttributeValue("ContentNum3", "0"));
            // A later Gift with the same Index replaces the earlier one.
            giftMap[item.Index] = item;
        }
        foreach (XmlElement suit in doc.DocumentElement.GetElementsByTagName("Suit"))
        {
            // A later Suit with the same ClothType overwrites the earlier price.
            suitLanternMap[suit.GetAttribute("ClothType").Convert2EnumType<ChipCategory.ChipType>()] = int.Parse(suit.GetAttribute("LanternNum"));
        }
    }

    public LanternShop GetLanternShopInfo(int _index)
    {
        return giftMap.GetValueByKey(_index);
    }

    /// <summary>
    /// The gifts still on sale in the group of the gift _index, by index; exchanged buy-once gifts
    /// are left out.
    /// </summary>
    public IDictionary<int, LanternShop> GetGiftMap(int _index)
    {
        // The group comes from gift _index itself. For example, with gifts 3 and 4 in group 2,
        // gift 3 buy-once and "Gifts3" saved as 1, gift 4 not buy-once: the result holds only gift
        // 4, whatever its own flag.
        int group = GetLanternShopInfo(_index).Group;
        // Sorted, so enumeration yields the gifts in ascending index.
        IDictionary<int, LanternShop> map = new SortedDictionary<int, LanternShop>();
        foreach (LanternShop gift in giftMap.Values)
        {
            if (gift.Group == group && !(gift.BuyOnce && LocalInfoLogic.m_pIns.GetInt("Gifts" + gift.Index, 0) == 1))
            {
                map[gift.Index] = gift;
            }
        }
        return map;
    }

    /// <summary>
    /// Lanterns the suit costs; 0 for a suit not sold for lanterns.
    /// </summary>
    public int GetSuitNeedLantern(ChipCategory.ChipType _clothType)
    {
        return suitLanternMap.GetValueByKey(_clothType);
    }
}
