/// <summary>
/// The billing points of the shop, numbered as the carrier knows them (Resources/CSV/ShopItem).
/// </summary>
public enum PayType
{
    Item1,
    Item2,
    Item3,
    Item4,
    Item5,
    Item9,
}
