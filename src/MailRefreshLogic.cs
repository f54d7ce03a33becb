using System;
using LitJson;

/// <summary>
/// Keeps the mail views in step with the mail box: the mail panel's list, and the menu's badge.
/// </summary>
public class MailRefreshLogic
{
    private MailRefreshLogic() { }

    private Action onBGRefresh;

    public void RefreshMail()
    {
        MailViewManager.m_pIns.RefreshShow();
        if (onBGRefresh != null)
        {
            onBGRefresh();
        }
    }

    /// <summary>
    /// Asks the server for the player's new mail and puts it in the mail box; _onRefresh runs on the
    /// server's answer (or failure) and after every later refresh of the mail box.
    /// </summary>
    public void RefreshBGMail(Action _onRefresh)
    {
        onBGRefresh = _onRefresh;
        Singleton<ServerLogic>.Instance.GetMail(UserAccount.Instance.UID, _answer => {
            for (int i = JsonMapper.ToObject(_answer.Split('|')[1])["mail"].Count; i > 0; i--)
            {
                Singleton<MailManager>.Instance.ReceiveMail();
            }
            _onRefresh();
        }, _answer => _onRefresh());
    }
}
