/// <summary>
/// A gift's state: NONE (zero, the default), BUY or DISCOUNT.
/// </summary>
public enum GIFT_STATE_TYPE
{
    NONE,
    BUY,
    DISCOUNT,
}
