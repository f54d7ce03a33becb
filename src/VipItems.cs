/// <summary>
/// One row of the VIP award table (CSV/VIP_Items): an item given on reaching a VIP level.
/// </summary>
public class VipItems
{
    public int Index;
    public ChipCategory.ChipType ItemType;
    public int ItemCount;
}
