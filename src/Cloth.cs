/// <summary>
/// One row of CSV/Cloth: a hero's suit, its price and where the player goes to get it.
/// </summary>
public class Cloth
{
    public int Hero;
    public CLOTH_INDEX_TYPE Suit;
    public ChipCategory.ChipType ClothType;
    public string GetCondition;
    public PANEL_NAME IntoPanel;
    /// <summary>
    /// The level that gives the suit, -1 when no level does.
    /// </summary>
    public int LevelID;
    public CURRENCY_TYPE PriceType;
    public int PriceValue;
    /// <summary>
    /// The PK lottery box that gives the suit: 0 copper, 1 silver, 2 gold.
    /// </summary>
    public int TicketType;
}
