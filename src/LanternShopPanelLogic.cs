using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lantern shop: gifts exchanged for lanterns. The spring-festival page holds the buy-once
/// gifts; each has a mark shown once it has been exchanged.
/// </summary>
public class LanternShopPanelLogic : MonoBehaviour
{
    [SerializeField] private UILabel lanternNum;
    [SerializeField] private GameObject springFestivalGiftObj;
    [SerializeField] private GameObject[] giftExchangedObj;
    [SerializeField] private GameObject soldOutObj;
    [SerializeField] private GameObject exPanel;
    [SerializeField] private GiftInLanternShop[] giftItems;

    private IDictionary<int, LanternShop> giftMap;

    void OnEnable()
    {
        for (int i = 0; i < giftItems.Length; i++)
        {
            giftItems[i].InitGiftShow(this, i);
        }
        GiftsExchangeStateInit();
        RefreshLanternNum();
        // The shop opens on its gift page.
        Invoke_SpringFestivalGift();
        soldOutObj.SetActive(false);
    }

    /// <summary>
    /// Marks each buy-once gift (by index) that has been exchanged.
    /// </summary>
    public void GiftsExchangeStateInit()
    {
        for (int i = 0; i < giftExchangedObj.Length; i++)
        {
            giftExchangedObj[i].SetActive(LocalInfoLogic.m_pIns.GetInt("Gifts" + i, 0) == 1);
        }
    }

    public void Invoke_SpringFestivalGift()
    {
        exPanel.SetActive(false);
        springFestivalGiftObj.SetActive(true);
    }

    /// <summary>
    /// Shows the gifts still on sale in a group; an empty group is sold out.
    /// </summary>
    public void Bind(object _giftMap)
    {
        giftMap = (IDictionary<int, LanternShop>)_giftMap;
        soldOutObj.SetActive(giftMap.Count == 0);
    }

    public void RefreshLanternNum()
    {
        lanternNum.SetText(GameRunningData.m_pIns.CollectionManager.PersistantCollectionMap[STUDY_ITEM_TYPE.LANTERN].ItemCount);
    }

    /// <summary>
    /// Opens the page where more lanterns are got.
    /// </summary>
    public void ShowExPanel()
    {
        exPanel.SetActive(true);
    }
}
