using UnityEngine;

/// <summary>
/// The parent-child contest's result panel.
/// </summary>
public class QinZiResultPanelLogic : MonoBehaviour
{
    private static QinZiResultPanelLogic _pIns;
    public static QinZiResultPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.QINZIRESULT_PANEL, "QinZiResultPanel");
            }
            return _pIns;
        }
    }

    /// <summary>
    /// Whether the result show with the heroes' models is on.
    /// </summary>
    public bool InQinZiShowModel;

    private CharacterPanelRolePossAnim heroModel;

    void Awake()
    {
        _pIns = this;
    }

    /// <summary>
    /// The final result on the panel: the hero model takes the winner's pose when round two won, the
    /// loser's otherwise.
    /// </summary>
    public void ShowModel(int _winner)
    {
        InQinZiShowModel = true;
        heroModel = RoleRunLogic.m_pIns.ModelLogicObj.CurrentModel.GetComponent<CharacterPanelRolePossAnim>();
        if (_winner == 2)
        {
            heroModel.SetQinZi(GameRunningData.m_pIns.CurHeroType, false);
        }
        else
        {
            heroModel.SetQinZiFail(GameRunningData.m_pIns.CurHeroType, false);
        }
    }

    /// <summary>
    /// Leaving the panel ends the show and resets the model.
    /// </summary>
    void OnDisable()
    {
        if (InQinZiShowModel)
        {
            InQinZiShowModel = false;
            heroModel.ResetQinZi();
        }
    }
}
