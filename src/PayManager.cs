using System;
using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;

/// <summary>
/// Sends purchases to the billing SDK and grants an item only when billing answers that it was paid.
/// </summary>
public class PayManager
{
    private static PayManager _pIns;
    public static PayManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new PayManager();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// One row of Resources/CSV/ShopItem: a billing point, its item, price in yuan and item count.
    /// </summary>
    public class ShopItem
    {
        public PayType Type;
        public string Name;
        public int Price;
        public int Count;
    }

    private class Order
    {
        public Action grant, success, fail;
    }

    /// <summary>
    /// Price (yuan) and item count of each billing point.
    /// </summary>
    public IDictionary<PayType, KeyValuePair<int, int>> ShopItemMap { get; private set; }
    private readonly IDictionary<PayType, string> nameMap = new Dictionary<PayType, string>();
    private readonly IDictionary<string, Order> orderMap = new Dictionary<string, Order>();
    private int orderCount;

    private PayManager()
    {
        ShopItemMap = new Dictionary<PayType, KeyValuePair<int, int>>();
        foreach (ShopItem item in CSVTools.LoadAndAnalyse<ShopItem>("CSV/ShopItem"))
        {
            ShopItemMap[item.Type] = new KeyValuePair<int, int>(item.Price, item.Count);
            nameMap[item.Type] = item.Name.Trim();
        }
        PGIAPManager.OnBillingFinished += onBillingFinished;
    }

    public void Invoke_BuyGoddesPackage(Action _success, Action _fail)
    {
        Pay(PayType.Item3, () => GameRunningData.m_pIns.UnlockHero(HeroType.BHMother), _success, _fail);
    }

    public void Invoke_BuyIronMan(Action _success, Action _fail)
    {
        Pay(PayType.Item1, () => GameRunningData.m_pIns.UnlockHero(HeroType.IronFaceMan), _success, _fail);
    }

    public void Invoke_BuyMrRightPackage(Action _success, Action _fail)
    {
        Pay(PayType.Item4, () => GameRunningData.m_pIns.UnlockHero(HeroType.BHFather), _success, _fail);
    }

    public void Invoke_BuyDisIronMan()
    {
        Pay(PayType.Item2, () => GameRunningData.m_pIns.UnlockHero(HeroType.IronFaceMan), null, null);
    }

    /// <summary>
    /// Asks billing for the item; _grant runs only on a paid answer, then _success; an unpaid answer
    /// runs _fail.
    /// </summary>
    public void Pay(PayType _type, Action _grant, Action _success, Action _fail)
    {
        string orderId = _type + "_" + (++orderCount);
        orderMap[orderId] = new Order { grant = _grant, success = _success, fail = _fail };
        PGIAPManager.sharedInstance.Pay(new PayItem(orderId, nameMap[_type], ShopItemMap[_type].Key));
    }

    private void onBillingFinished(PayItem _item, bool _paid)
    {
        Order order = orderMap[_item.orderId];
        orderMap.Remove(_item.orderId);
        Action next = _paid ? order.success : order.fail;
        if (_paid)
        {
            order.grant();
        }
        if (next != null)
        {
            next();
        }
    }
}
