/// <summary>
/// What one level costs: the upgrade cost and the two prices, each a list of currency amounts.
/// </summary>
public class CurrencyNeed
{
    public CurrencyNeed(int _level, CurrencyTypeValuePair[] _ucArr, CurrencyTypeValuePair[] _ppArr, CurrencyTypeValuePair[] _spArr)
    {
        Level = _level;
        UCArr = _ucArr;
        PPArr = _ppArr;
        SPArr = _spArr;
    }

    public CurrencyNeed(CurrencyNeed _cn)
        : this(_cn.Level, _cn.UCArr, _cn.PPArr, _cn.SPArr)
    {
    }

    public int Level { get; private set; }
    public CurrencyTypeValuePair[] UCArr { get; private set; }
    public CurrencyTypeValuePair[] PPArr { get; private set; }
    public CurrencyTypeValuePair[] SPArr { get; private set; }
}
