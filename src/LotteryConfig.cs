/*
 * Reads the lottery settings from the XML/LotteryConfig resource once, in the constructor, and
 * stores them in three maps. The maps hold per-level currency costs with a cooldown, per-item
 * names and descriptions with per-level effect values, and per-level cumulative draw
 * probabilities. DoLottery turns a random number into an item type, using the probability map for
 * the given level. The text asset is unloaded after parsing, so these maps are the only copy kept.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LotteryConfig
{
    public LotteryConfig()
    {
        loadXmlInfo();
    }

    public int MaxCount { get; private set; }

    public IDictionary<int, CurrencyNeed4Lottery> LevelInfoMap { get; private set; }

    public IDictionary<LotteryItemType, LotteryItem> LIConfigMap { get; private set; }

    public IDictionary<int, IDictionary<LotteryItemType, float>> LotteryLevelProMap { get; private set; }

    public int MaxLevel { get;private set; }
    void loadXmlInfo()
    {
        TextAsset tmpConfigText = Resources.Load("XML/LotteryConfig") as TextAsset;
        XmlDocument tmpConfigXml = new XmlDocument();
        tmpConfigXml.LoadXml(tmpConfigText.text);

        //获取抽奖主玩法信息
        XmlElement tmpLotteryXml = tmpConfigXml.SelectSingleNode("Lottery") as XmlElement;
        // If the MaxCount attribute is missing, it falls back to 99.
        MaxCount = int.Parse(tmpLotteryXml.GetAttributeValue("MaxCount", "99"));

        //获取抽奖等级消耗信息
        IDictionary<int, CurrencyNeed4Lottery> tmpLevelInfoMap = new Dictionary<int, CurrencyNeed4Lottery>();
        XmlNode tmpCurrencyXmlNode = tmpConfigXml.SelectSingleNode("Lottery/CurrencyInfo"); 
        XmlNodeList tmpXmlLst = tmpCurrencyXmlNode.SelectNodes("IU");
        XmlElement tmpXE = null;
        // Each IU element becomes one level entry. LV has no usable fallback, so a missing or
        // non-numeric LV makes int.Parse throw, and a repeated LV makes Dictionary.Add throw.
        for (int iLoop = 0; iLoop < tmpXmlLst.Count; iLoop++)
        {
            tmpXE = tmpXmlLst[iLoop] as XmlElement;

            CurrencyNeed4Lottery tmpCN4L = new CurrencyNeed4Lottery(int.Parse(tmpXE.GetAttributeValue("LV", string.Empty)),
                tmpXE.GetAttributeValue("UC", string.Empty).Conver2CurrencyTypeValuePairArr(),
                tmpXE.GetAttributeValue("PP", "GOLD:1000;GEM:20;").Conver2CurrencyTypeValuePairArr(),
                tmpXE.GetAttributeValue("SP", "GOLD:1000;GEM:20;").Conver2CurrencyTypeValuePairArr(),
                float.Parse(tmpXE.GetAttributeValue("CD", "0")));

            tmpLevelInfoMap.Add(tmpCN4L.Level, tmpCN4L);
        }

        // MaxLevel is the number of level entries, not the highest LV value: LV 1, 2 and 5 give 3.
        MaxLevel=tmpLevelInfoMap.Count;

        //获取抽奖道具配置信息
        IDictionary<LotteryItemType, LotteryItem> tmpLIConfigMap = new Dictionary<LotteryItemType, LotteryItem>();
        XmlNodeList tmpLotteryItemConfigXmlLst = tmpConfigXml.SelectNodes("Lottery/LotteryItems/Item");
        XmlElement tmpLotteryItemConfigXE = null;
        for (int iLoop = 0; iLoop < tmpLotteryItemConfigXmlLst.Count; iLoop++)
        {
            tmpLotteryItemConfigXE = tmpLotteryItemConfigXmlLst[iLoop] as XmlElement;

            LotteryItem tmpLI = new LotteryItem(tmpLotteryItemConfigXE.GetAttributeValue("IT", string.Empty), 
                tmpLotteryItemConfigXE.GetAttributeValue("Name", string.Empty), 
                tmpLotteryItemConfigXE.GetAttributeValue("Desc", string.Empty));

            // This maps level to effect value for this item; LotteryItem.GetDetailDesc reads it
            // back.
            IDictionary<int, float> tmpLMap = new Dictionary<int, float>();
            XmlNodeList tmpUpdateConfigXmlLst = tmpLotteryItemConfigXmlLst[iLoop].SelectNodes("IU");
            XmlElement tmpUpdateConfigXE = null;
            for (int i = 0; i < tmpUpdateConfigXmlLst.Count; i++)
            {
                tmpUpdateConfigXE = tmpUpdateConfigXmlLst[i] as XmlElement;
                tmpLMap.Add(int.Parse(tmpUpdateConfigXE.GetAttributeValue("LV", string.Empty)), float.Parse(tmpUpdateConfigXE.GetAttributeValue("EV", string.Empty)));
            }

            tmpLI.SetMap(tmpLMap);
            // Two items with the same IT value make Add throw.
            tmpLIConfigMap.Add(tmpLI.LIType, tmpLI);
        }

        //获取抽中各个道具的概率信息
        IDictionary<int, IDictionary<LotteryItemType, float>> tmpLL_ProMap = new Dictionary<int, IDictionary<LotteryItemType, float>>();
        XmlNodeList tmpLottery_ProXmlLst = tmpConfigXml.SelectNodes("Lottery/LotteryPro/ItemPro");
        for (int iLoop = 0; iLoop < tmpLottery_ProXmlLst.Count; iLoop++)
        {
            tmpLotteryItemConfigXE = tmpLottery_ProXmlLst[iLoop] as XmlElement;

            IDictionary<LotteryItemType, float> tmpItemMap = new Dictionary<LotteryItemType, float>();
            XmlNodeList tmpUpdateConfigXmlLst = tmpLottery_ProXmlLst[iLoop].SelectNodes("Item");
            // Each Item stores the running total of Pro, not its own Pro. For example, Pro 0.2,
            // 0.3 and 0.5 are stored as 0.2, 0.5 and 1.0, and DoLottery compares against these
            // upper bounds.
            float tmpTotalPro = 0f;
            for (int i = 0; i < tmpUpdateConfigXmlLst.Count; i++)
            {
                tmpXE = tmpUpdateConfigXmlLst[i] as XmlElement;
                tmpTotalPro += float.Parse(tmpXE.GetAttributeValue("Pro", string.Empty));
                tmpItemMap.Add(tmpXE.GetAttributeValue("IT", string.Empty).Convert2EnumType<LotteryItemType>(), tmpTotalPro);
            }

            // LV lists levels separated by '|', such as "1|2|3". All listed levels share the same
            // tmpItemMap object, so those keys point at one dictionary. A level listed under two
            // ItemPro elements makes Add throw.
            string[] tmpLevelUsedMethod = tmpLotteryItemConfigXE.GetAttributeValue("LV", string.Empty).Split('|');
            for (int iLoop1 = 0; iLoop1 < tmpLevelUsedMethod.Length; iLoop1++)
            {
                tmpLL_ProMap.Add(int.Parse(tmpLevelUsedMethod[iLoop1]), tmpItemMap);
            }

        }

        // The properties are assigned only after every section has parsed, so an exception earlier
        // leaves them unset.
        LevelInfoMap = tmpLevelInfoMap;
        LIConfigMap = tmpLIConfigMap;
        LotteryLevelProMap = tmpLL_ProMap;

        Resources.UnloadAsset(tmpConfigText);
    }

    /// <summary>
    /// Walks the level's map in enumeration order and returns the first item whose cumulative bound
    /// is at least _pro. With bounds 0.2, 0.5 and 1.0, _pro 0.35 gives the second item and 1.2
    /// gives None. A _curLevel with no ItemPro entry throws from the dictionary indexer.
    /// </summary>
    public LotteryItemType DoLottery(int _curLevel, float _pro)
    {
        IDictionary<LotteryItemType, float> tmpLL_ProMap = LotteryLevelProMap[_curLevel];

        foreach (var item in tmpLL_ProMap)
        {
            if (_pro <= item.Value)
                return item.Key;
        }

        return LotteryItemType.None;
    }
}
