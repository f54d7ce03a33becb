using UnityEngine;

public class MainPanelLogic : MonoBehaviour
{
    private static MainPanelLogic _pIns;
    public static MainPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIN_PANEL, "MainPanel");
            }
            return _pIns;
        }
    }

    public GameObject PauseBtn;

    void Awake()
    {
        _pIns = this;
        // The pause button comes up only when the run has truly started.
        PauseBtn.SetActive(false);
    }

    public void ShowPauseBtn()
    {
        PauseBtn.SetActive(true);
    }
}
