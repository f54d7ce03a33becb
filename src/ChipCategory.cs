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
        BHSonCloth_S,
        // A suit that no piece or offer stands for.
        NONE,
    }

    public enum HeroState
    {
        HaveNot = 0,
        Have = 1,
    }
}
