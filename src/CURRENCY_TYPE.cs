/// <summary>
/// The currencies; GOLD is the default, so Convert2EnumType turns unknown names into it.
/// </summary>
public enum CURRENCY_TYPE
{
    GOLD,
    GEM,
}
