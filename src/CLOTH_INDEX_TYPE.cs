/// <summary>
/// A hero's suits as bit flags, so unlocked suits can be stored together.
/// </summary>
public enum CLOTH_INDEX_TYPE
{
    FIRST = 1,
    SECOND = 2,
    THIRD = 4,
    FOURTH = 8,
}
