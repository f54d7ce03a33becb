/// <summary>
/// Sprite heights in pixels.
/// </summary>
public enum CANVAS_SIZE
{
    HEIGHT_27 = 27,
    HEIGHT_33 = 33,
}
