using LitJson;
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

    /// <summary>
    /// Registers the shown name; the server's answer is the account, and the panel registration
    /// leads to comes in.
    /// </summary>
    public void Invoke_Regist()
    {
        Singleton<ServerLogic>.Instance.RegistPlayer(userNameLabel.text, registSuccess, registFail);
    }

    private void registSuccess(string _answer)
    {
        UserAccount.Instance.RegistDeviceSuccess(JsonMapper.ToObject(_answer.Split('|')[1]));
        if (NextPanel == PANEL_NAME.PKENTERANCEPANEL)
        {
            PKEntrancePanelLogic.m_pIns.Init();
        }
        else
        {
            RankPanel.m_pIns.Invoke_ShowCurRankLst();
        }
        UILogic.m_pIns.BringIn(NextPanel);
    }

    private void registFail(string _answer)
    {
        PopPackageLogic.m_pIns.ShowRequestFail("网络请求失败，请稍后重试！");
    }
}
