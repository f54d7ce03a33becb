/*
 * Holds two mail confirmation popups, one for receiving all awards and one for deleting all read
 * mail. It registers both with PopPackageLogic on Awake and shows, hides or confirms them from the
 * mail screens.
 */
using UnityEngine;

public class MailPopTip : MonoBehaviour
{
    [SerializeField]
    GameObject receiveAllAwardPop;
    [SerializeField]
    GameObject deleteAllReadPop;

    void Awake()
    {
        PopPackageLogic.m_pIns.RegistTip(receiveAllAwardPop);
        PopPackageLogic.m_pIns.RegistTip(deleteAllReadPop);
    }

    public void Invoke_CancleDeleteAllCheckedMail()
    {
        MailViewManager.m_pIns.RefreshShow();

        SoundController.m_pIns.PlaySoundByName("Button");

        deleteAllReadPop.SetActive(false);
    }

    public void Invoke_ConfirmDeleteAllCheckedMail()
    {
        // The same handler is passed for success and for failure, so either outcome refreshes the
        // mail view and closes the delete popup.
        Singleton<MailManager>.Instance.DeleteAllCheckedMail(Invoke_CancleDeleteAllCheckedMail,
                                                                                    Invoke_CancleDeleteAllCheckedMail);
    }

    public void Invoke_CloseAcceptAllSuccessPop()
    {
        SoundController.m_pIns.PlaySoundByName("Button");

        receiveAllAwardPop.SetActive(false);
    }

    public void SetReceiveTipShow(bool _state)
    {
        receiveAllAwardPop.SetActive(_state);
    }

    public void SetDeleteTipShow(bool _state)
    {
        deleteAllReadPop.SetActive(_state);
    }
}
