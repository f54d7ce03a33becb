/// <summary>
/// Kinds of items a player collects or is rewarded with (one enum; C8).
/// </summary>
public enum STUDY_ITEM_TYPE
{
    NONE,
    GOLD,
    GEM,
    LANTERN,
}
