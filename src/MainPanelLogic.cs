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
        PopPackageLogic.m_pIns.RegistTip<LevelTimeUpTip>("LevelTimeUpTip");
    }

    public void ShowPauseBtn()
    {
        PauseBtn.SetActive(true);
    }

    [SerializeField] UILabel playerScoreTxt;
    [SerializeField] UILabel surplusNumberTxt;
    // The bar of the power-up item in use.
    public GameObject ItemProgressObj;

    /// <summary>
    /// The free revives left for the new run, from the VIP allowance.
    /// </summary>
    public void surplusNumberInit()
    {
        ExMethod.SetText(surplusNumberTxt, Singleton<VipRunningData>.Instance.FreeReviveCount);
    }

    /// <summary>
    /// The player's PK score: the counter the PK theme plays for.
    /// </summary>
    public void UpdatePlayerScore(int _score)
    {
        ExMethod.SetText(playerScoreTxt, _score);
    }
}
