/// <summary>
/// An amount of one currency.
/// </summary>
public class CurrencyTypeValuePair
{
    public CURRENCY_TYPE CurrencyType;
    public int Value;

    public CurrencyTypeValuePair(CURRENCY_TYPE _type, int _value)
    {
        CurrencyType = _type;
        Value = _value;
    }
}
