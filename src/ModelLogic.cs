using UnityEngine;

/// <summary>
/// The model of the hero that runs.
/// </summary>
public class ModelLogic
{
    public GameObject CurrentModel;

    /// <summary>
    /// Puts the hero's model on the role in place of the one there: it runs (AnimaController), poses
    /// on the character panel (CharacterPanelRolePossAnim) and takes the model's animation events.
    /// </summary>
    public void LoadModel(Transform _role, int _roleType)
    {
        if (CurrentModel != null)
        {
            Object.Destroy(CurrentModel);
        }
        CurrentModel = (GameObject)Object.Instantiate(Resources.Load("HeroModel"));
        CurrentModel.transform.parent = _role;
        CurrentModel.GetComponent<HeroSuitManager>().RoleType = _roleType;
        CurrentModel.GetComponent<CharacterPanelRolePossAnim>().Init(_roleType);
        AnimaController anima = CurrentModel.GetComponent<AnimaController>();
        anima.Init(new Character());
        RoleLogic.m_pIns.m_CurrentAnimEvent = anima;
    }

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
