/// <summary>
/// The sprite atlases a sprite can be switched to.
/// </summary>
public enum ATLAS_TYPE
{
    OTHER_ATLAS,
    TUTORIAL_ATLAS,
}
