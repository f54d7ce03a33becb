/// <summary>
/// Extends CurrencyNeed with a CD float, built either from a level and three currency pair arrays
/// or by copying an existing CurrencyNeed.
/// </summary>
public class CurrencyNeed4Lottery : CurrencyNeed
{
    public float CD;

    public CurrencyNeed4Lottery(int _level, CurrencyTypeValuePair[] _ucArr, CurrencyTypeValuePair[] _ppArr, CurrencyTypeValuePair[] _spArr, float _cd)
        : base(_level, _ucArr, _ppArr, _spArr)
    {
        CD = _cd;
    }

    public CurrencyNeed4Lottery(CurrencyNeed _cn, float _cd)
        : base(_cn)
    {
        CD = _cd;
    }
}
