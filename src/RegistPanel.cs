using UnityEngine;

public class RegistPanel : MonoBehaviour
{
    private static RegistPanel _pIns;
    public static RegistPanel m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.REGIST_PANEL, "RegistPanel");
            }
            return _pIns;
        }
    }

    void Awake()
    {
        _pIns = this;
    }

    [SerializeField] private UILabel titleLabel;
    [SerializeField] private UILabel userNameLabel;

    /// <summary>
    /// The panel registration leads to.
    /// </summary>
    public PANEL_NAME NextPanel { get; private set; }

    // Registration was opened from the level choice (so going back returns there).
    public bool FromLevelChoicePanel;

    public void InitTitle(string _title, PANEL_NAME _nextPanel)
    {
        titleLabel.SetText(_title);
        NextPanel = _nextPanel;
    }

    public void Invoke_RndUserName()
    {
        userNameLabel.SetText("Player" + Random.Range(1000, 10000));
    }
}
