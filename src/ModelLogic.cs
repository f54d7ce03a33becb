using UnityEngine;

/// <summary>
/// The model of the hero that runs.
/// </summary>
public class ModelLogic
{
    public GameObject CurrentModel;

    /// <summary>
    /// Texture the model is rendered with, that of the suit it wears.
    /// </summary>
    public string RenderTexName { get; private set; }

    public void SetHeroRender()
    {
        HeroSuitManager suit = CurrentModel.GetComponent<HeroSuitManager>();
        RenderTexName = Singleton<SuitResourceManager>.Instance.GetTexName(suit.RoleType, ExMethod.GetSuitIndex(suit.CurSuit));
    }
}
