/// <summary>
/// Stretches full-screen backgrounds over the UI root, whatever the screen's shape.
/// </summary>
public static class UIBackgroundFit
{
    // The UI camera keeps a 2:3 aspect (CameraUIControl), so the root is 640 x 960.
    private const int ROOT_WIDTH = 640;
    private const int ROOT_HEIGHT = 960;

    public static void AdaptiveBG(UISprite _bg)
    {
        _bg.width = ROOT_WIDTH;
        _bg.height = ROOT_HEIGHT;
    }
}
