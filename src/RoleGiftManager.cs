using System.Collections.Generic;

public class RoleGiftManager : Singleton<RoleGiftManager>
{
    /// <summary>
    /// One row of Resources/CSV/GiftStrategy: how a gift is offered.
    /// </summary>
    public class GiftStrategy
    {
        public string Gift;
        public GIFT_STATE_TYPE State;
        public int FingerGuid;
    }

    private readonly IDictionary<string, GiftStrategy> strategyMap = new Dictionary<string, GiftStrategy>();

    private RoleGiftManager()
    {
        foreach (GiftStrategy strategy in CSVTools.LoadAndAnalyse<GiftStrategy>("CSV/GiftStrategy"))
        {
            strategyMap[strategy.Gift.Trim()] = strategy;
        }
    }

    // A gift missing from the table is not offered.
    private GiftStrategy getStrategy(string _gift)
    {
        return strategyMap.GetValueByKey(_gift, new GiftStrategy());
    }

    public GIFT_STATE_TYPE EnableIronFaceGift { get { return getStrategy("IronFace").State; } }
    public GIFT_STATE_TYPE EnableGodnessGift { get { return getStrategy("Goddess").State; } }
    public GIFT_STATE_TYPE EnableGodGift { get { return getStrategy("God").State; } }
    public GIFT_STATE_TYPE CurVIPGiftType { get { return getStrategy("VIP").State; } }
    public bool EnableIronFaceFingerGuid { get { return getStrategy("IronFace").FingerGuid != 0; } }
    public bool EnableGodnessFingerGuid { get { return getStrategy("Goddess").FingerGuid != 0; } }
    public bool EnableGodFingerGuid { get { return getStrategy("God").FingerGuid != 0; } }
    public bool EnableVIPFingerGuid { get { return getStrategy("VIP").FingerGuid != 0; } }
    /// <summary>
    /// The menu's pop-up strategy (Resources/CSV/PopStrategy): whether packages pop on the menu's
    /// routes and which billing kind they offer, whether the complain button shows, whether the showcase
    /// shows its finger guide, and whether a level may be entered with every box slot taken.
    /// </summary>
    public class PopStrategy
    {
        public int GiftPop;
        public int Complain;
        public BILLING_TYPE BillingType;
        public int FingerGuid;
        public int EnterLevelWhenFull;
    }

    private PopStrategy popStrategy;
    private PopStrategy curPopStrategy
    {
        get { return popStrategy ?? (popStrategy = CSVTools.LoadAndAnalyse<PopStrategy>("CSV/PopStrategy")[0]); }
    }

    public bool EnableGiftPop { get { return curPopStrategy.GiftPop != 0; } }
    public bool EnableComplain { get { return curPopStrategy.Complain != 0; } }
    public BILLING_TYPE CurPopBillingType { get { return curPopStrategy.BillingType; } }
    public bool EnableFingerGuid { get { return curPopStrategy.FingerGuid != 0; } }
    public bool AllowEnterLevelWhenFull { get { return curPopStrategy.EnterLevelWhenFull != 0; } }
}
