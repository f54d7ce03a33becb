using System;
using System.Collections.Generic;

public class MailManager
{
    private MailManager() { }

    // Each received mail, by whether the player has read (checked) it.
    private readonly List<bool> mailCheckedLst = new List<bool>();

    public int MailCount { get { return mailCheckedLst.Count; } }

    // Mails not read yet.
    public int MailNewCount { get { return mailCheckedLst.FindAll(_checked => !_checked).Count; } }

    public void ReceiveMail()
    {
        mailCheckedLst.Add(false);
    }

    public void CheckMail(int _index)
    {
        mailCheckedLst[_index] = true;
    }

    /// <summary>
    /// Removes every read mail; _fail runs when there was none to remove.
    /// </summary>
    public void DeleteAllCheckedMail(Action _success, Action _fail)
    {
        int removed = mailCheckedLst.RemoveAll(_checked => _checked);
        (removed > 0 ? _success : _fail)();
    }
}
