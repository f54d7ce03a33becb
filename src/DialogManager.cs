using System;

/// <summary>
/// The story dialogs; tells the panels when a dialog's finger animation shows or hides.
/// </summary>
public class DialogManager
{
    private static DialogManager _pIns;
    public static DialogManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new DialogManager();
            }
            return _pIns;
        }
    }

    public event Action<bool> OnFingerAnimShowEvent;

    private bool isFingerAnimShow;
    public bool IsFingerAnimShow
    {
        get { return isFingerAnimShow; }
        set
        {
            isFingerAnimShow = value;
            if (OnFingerAnimShowEvent != null)
            {
                OnFingerAnimShowEvent(value);
            }
        }
    }
}
