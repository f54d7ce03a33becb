/// <summary>
/// Kinds of items a player collects or is rewarded with (one enum).
/// </summary>
public enum STUDY_ITEM_TYPE
{
    NONE,
    GOLD,
    GEM,
    LANTERN,
}
