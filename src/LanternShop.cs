/// <summary>
/// One gift of the lantern shop (XML/LanternShop): its lantern price and up to three contents.
/// Gifts of one Group are shown together.
/// </summary>
public class LanternShop
{
    public int Index;
    public int Group;
    public int LanternNum;
    public string GiftName;
    public STUDY_ITEM_TYPE GiftContent1;
    public int ContentNum1;
    public STUDY_ITEM_TYPE GiftContent2;
    public int ContentNum2;
    public STUDY_ITEM_TYPE GiftContent3;
    public int ContentNum3;
    public string IconName;
    /// <summary>
    /// A buy-once gift leaves the shop once exchanged (LocalInfoLogic "Gifts"+Index set to 1).
    /// </summary>
    public bool BuyOnce;
}
