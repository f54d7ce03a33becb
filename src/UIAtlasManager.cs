using UnityEngine;

/// <summary>
/// Keeps the options panel's atlas loaded only while that panel shows.
/// </summary>
public class UIAtlasManager
{
    private UIAtlasManager() { }

    public UIAtlas OptionsAtlas { get; private set; }

    public void DriveUpdate(bool _optionsShown)
    {
        if (_optionsShown && OptionsAtlas == null)
        {
            OptionsAtlas = new GameObject("OptionsAtlas").AddComponent<UIAtlas>();
        }
        else if (!_optionsShown && OptionsAtlas != null)
        {
            Object.Destroy(OptionsAtlas.gameObject);
            OptionsAtlas = null;
        }
    }
}
