using System;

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
    /// _onRefresh runs now and after every later refresh of the mail box.
    /// </summary>
    public void RefreshBGMail(Action _onRefresh)
    {
        onBGRefresh = _onRefresh;
        _onRefresh();
    }
}
