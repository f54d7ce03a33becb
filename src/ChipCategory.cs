/// <summary>
/// Kinds of collected pieces, and whether the player has a hero.
/// </summary>
public static class ChipCategory
{
    public enum ChipType
    {
        BHFatherCloth_S,
        MotherCloth_S,
        IronFaceManCloth_B,
    }

    public enum HeroState
    {
        HaveNot = 0,
        Have = 1,
    }
}
