using System.Collections.Generic;

/// <summary>
/// The suits table, CSV/Cloth.
/// </summary>
public class ClothInfo : Singleton<ClothInfo>
{
    private readonly IList<Cloth> clothLst;

    private ClothInfo()
    {
        clothLst = CSVTools.LoadAndAnalyse<Cloth>("CSV/Cloth");
    }

    /// <summary>
    /// The hero's suit, or null when the table has no such suit.
    /// </summary>
    public Cloth GetClothInfo(int _hero, CLOTH_INDEX_TYPE _index)
    {
        foreach (Cloth cloth in clothLst)
        {
            if (cloth.Hero == _hero && cloth.Suit == _index)
            {
                return cloth;
            }
        }
        return null;
    }
}
