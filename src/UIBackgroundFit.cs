using UnityEngine;

/// <summary>
/// Stretches a panel's background over the screen whatever its aspect.
/// </summary>
public static class UIBackgroundFit
{
    /// <summary>
    /// The last (bottom) background keeps its width and grows to the screen's height.
    /// </summary>
    public static void AdaptiveLastBG(UISprite _bg)
    {
        Camera cam = Camera.main;
        float aspect = cam != null ? cam.aspect : 2f / 3f;
        _bg.height = Mathf.CeilToInt(_bg.width / aspect);
    }

    /// <summary>
    /// A full-screen background keeps its height and widens to the screen's width.
    /// </summary>
    public static void AdaptiveBG(UISprite _bg)
    {
        Camera cam = Camera.main;
        float aspect = cam != null ? cam.aspect : 2f / 3f;
        _bg.width = Mathf.CeilToInt(_bg.height * aspect);
    }
}
