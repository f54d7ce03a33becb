using UnityEngine;

public class CharacterPanelLogic : MonoBehaviour
{
    private static CharacterPanelLogic _pIns;
    public static CharacterPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.CHARACTER_PANEL, "CharacterPanel");
            }
            return _pIns;
        }
    }

    void Awake()
    {
        _pIns = this;
    }

    /// <summary>
    /// Whether entering the panel turns the shown role back to the one played.
    /// </summary>
    public bool NeedAutoFixedRole = true;
    public int CurRoleType { get; private set; }

    /// <summary>
    /// Shows the role played; _bringIn also brings the panel in (the upgrade panel shows it without).
    /// </summary>
    public void Init(bool _bringIn)
    {
        CurRoleType = GameRunningData.m_pIns.CurHeroType;
        if (_bringIn)
        {
            UILogic.m_pIns.BringIn(PANEL_NAME.CHARACTER_PANEL);
        }
    }
}
