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
}
