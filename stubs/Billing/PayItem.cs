// Stand-in for the billing SDK's PayItem: one purchase (order, item, price).
/// <summary>One purchase: order id, item name and price in yuan.</summary>
public class PayItem
{
    public string orderId;
    public string name;
    public float cash;

    public PayItem(string orderId, string name, float cash)
    {
        this.orderId = orderId;
        this.name = name;
        this.cash = cash;
    }

    public string Description() { return System.FormattableString.Invariant($"{name}({orderId}) {cash}"); }
}
