/// <summary>
/// The award slots of the level-select showcase.
/// </summary>
public enum SHOWCASE_ITEM
{
    ONE_DUDU,
    TWO_DAD,
    THREE_MOM,
    FOUR_IRONMAN,
    FIVE_MEIXIAN,
    SIX_CANDY,
    SEVEN_KENAN,
    EIGHT_SPACE,
    NINE_DUDU,
    TEN_DAD,
}
