/*
 * Shows one lantern-shop gift and trades lanterns for it. InitGiftShow must run first. It looks up
 * the shop entry by the serialized itemIndex and fills the labels and icon. Invoke_GiftExchange
 * reuses that cached entry. It checks the player's persistent lantern count, spends lanterns and
 * grants up to three rewards. It also records one-time purchases and asks the owning
 * LanternShopPanelLogic to rebind and refresh.
 */
using System;
using UnityEngine;
using LitJson;

public class GiftInLanternShop : MonoBehaviour {
    [SerializeField]private int itemIndex;
    [SerializeField]private UILabel needLantern;
    [SerializeField]private UILabel giftName;
    [SerializeField]private UILabel giftDesc;
    [SerializeField]private UISprite giftIcon;

    private int index;
    private LanternShopPanelLogic lanternShopPanelLogic;
    private LanternShop lanternItem;

    public void InitGiftShow(LanternShopPanelLogic _lanternShopPanelLogic, int _index) {
        lanternShopPanelLogic = _lanternShopPanelLogic;
        index = _index;
        // The entry is looked up by the inspector-set itemIndex, and Invoke_GiftExchange relies on
        // this cached value.
        lanternItem = Singleton<LanternShopInfo>.Instance.GetLanternShopInfo(itemIndex);
        needLantern.SetText("x" + lanternItem.LanternNum);
        giftName.SetText(lanternItem.GiftName);
        // Each non-NONE slot adds "desc*count", and slots 2 and 3 are prefixed with a comma. For
        // example, slots 1 and 2 set with counts 2 and 5 give "desc1*2,desc2*5".
        string contentDesc = string.Empty;
        if(lanternItem.GiftContent1 != STUDY_ITEM_TYPE.NONE) {contentDesc += lanternItem.GiftContent1.GetDesc() + "*" + lanternItem.ContentNum1;}
        if(lanternItem.GiftContent2 != STUDY_ITEM_TYPE.NONE) {contentDesc += "," + lanternItem.GiftContent2.GetDesc() + "*" + lanternItem.ContentNum2;}
        if(lanternItem.GiftContent3 != STUDY_ITEM_TYPE.NONE) {contentDesc += "," + lanternItem.GiftContent3.GetDesc() + "*" + lanternItem.ContentNum3;}
        giftDesc.SetText(contentDesc);
        // Surrounding whitespace in the configured icon name is trimmed before it is used as the
        // sprite name; MakePixelPerfect then sizes the sprite to its atlas size.
        giftIcon.spriteName = lanternItem.IconName.Trim();
        giftIcon.MakePixelPerfect();
    }

    public void Invoke_GiftExchange() {
        // The exchange happens only when the persistent LANTERN count is at least the price;
        // otherwise the panel's exchange panel is shown instead.
        if(GameRunningData.m_pIns.CollectionManager.PersistantCollectionMap[STUDY_ITEM_TYPE.LANTERN].ItemCount >= lanternItem.LanternNum) {
            GameRunningData.m_pIns.LanternExchange(STUDY_ITEM_TYPE.LANTERN, lanternItem.LanternNum);
            // For one-time gifts, "Gifts" plus the entry Index is stored locally as 1 before the
            // panel re-reads the exchange states and runs its festival-gift handler.
            if(lanternItem.BuyOnce) {
                LocalInfoLogic.m_pIns.SetInt("Gifts"+lanternItem.Index, 1);
                lanternShopPanelLogic.GiftsExchangeStateInit();
                lanternShopPanelLogic.Invoke_SpringFestivalGift();
            }
            if(lanternItem.GiftContent1 != STUDY_ITEM_TYPE.NONE) {GameRunningData.m_pIns.AcceptReward(lanternItem.GiftContent1, lanternItem.ContentNum1);}
            if(lanternItem.GiftContent2 != STUDY_ITEM_TYPE.NONE) {GameRunningData.m_pIns.AcceptReward(lanternItem.GiftContent2, lanternItem.ContentNum2);}
            if(lanternItem.GiftContent3 != STUDY_ITEM_TYPE.NONE) {GameRunningData.m_pIns.AcceptReward(lanternItem.GiftContent3, lanternItem.ContentNum3);}
            // After the rewards are granted, the panel is rebound to this item's gift map and the
            // lantern count display is refreshed.
            lanternShopPanelLogic.Bind(Singleton<LanternShopInfo>.Instance.GetGiftMap(itemIndex));
            lanternShopPanelLogic.RefreshLanternNum();
        }else {
            lanternShopPanelLogic.ShowExPanel();
        }
        // The button sound plays on both the success and the not-enough-lanterns path.
        SoundController.m_pIns.PlaySoundByName("Button");
    }
}
