using UnityEngine;

/// <summary>
/// The mail panel's list: how many mails there are, and the empty-box notice when there is none.
/// </summary>
public class MailViewManager : MonoBehaviour
{
    private static MailViewManager _pIns;
    public static MailViewManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIL_PANEL, "MailPanel");
            }
            return _pIns;
        }
    }

    [SerializeField]
    UILabel mailCountTxt;
    [SerializeField]
    GameObject noMailObj;

    void Awake()
    {
        _pIns = this;
    }

    /// <summary>
    /// Reads the mail at _index; the list and the menu's badge follow.
    /// </summary>
    public void Invoke_CheckMail(int _index)
    {
        Singleton<MailManager>.Instance.CheckMail(_index);
        Singleton<MailRefreshLogic>.Instance.RefreshMail();
    }

    public void RefreshShow()
    {
        int count = Singleton<MailManager>.Instance.MailCount;
        ExMethod.SetText(mailCountTxt, count);
        noMailObj.SetActive(count == 0);
    }
}
