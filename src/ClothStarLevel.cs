/// <summary>
/// One row of CSV/ClothStarLevel.
/// </summary>
public class ClothStarLevel
{
    public CLOTH_INDEX_TYPE Suit;
    public int UpdateLevel;
}
