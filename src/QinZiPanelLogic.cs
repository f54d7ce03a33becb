using System.Collections.Generic;
using UnityEngine;

public class QinZiPanelLogic : MonoBehaviour
{
    private static QinZiPanelLogic _pIns;
    public static QinZiPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.QINZI_PANEL, "QinZiPanel");
            }
            return _pIns;
        }
    }

    void Awake()
    {
        _pIns = this;
    }

    // Objects shown only in parent-child mode, and objects hidden in it.
    private readonly List<GameObject> qinZiShowLst = new List<GameObject>();
    private readonly List<GameObject> qinZiHideLst = new List<GameObject>();
    [SerializeField] UILabel goalNumberTxt;

    public void RegistQinZiShow(GameObject _obj)
    {
        qinZiShowLst.Add(_obj);
    }

    public void RegistQinZiHide(GameObject _obj)
    {
        qinZiHideLst.Add(_obj);
    }

    /// <summary>
    /// Shows this panel and the registered parent-child objects in parent-child mode, and the
    /// registered others out of it.
    /// </summary>
    public void ShowQinZi(bool _isQinZi)
    {
        gameObject.SetActive(_isQinZi);
        foreach (GameObject obj in qinZiShowLst)
        {
            obj.SetActive(_isQinZi);
        }
        foreach (GameObject obj in qinZiHideLst)
        {
            obj.SetActive(!_isQinZi);
        }
    }

    /// <summary>
    /// The goal window's count of the current round.
    /// </summary>
    public void ChangeGoalNumber(int _num)
    {
        ExMethod.SetText(goalNumberTxt, _num);
    }

    /// <summary>
    /// Enters parent-child mode on this panel; going back returns to the panel it was started from.
    /// </summary>
    public void Invoke_StartQinZi()
    {
        QinZiLogic.m_pIns.IsInQinZiMode = true;
        QinZiLogic.m_pIns.StartFirstGame();
        PANEL_NAME from = UILogic.m_pIns.CurPanelName;
        UILogic.m_pIns.BringIn(PANEL_NAME.QINZI_PANEL);
        UILogic.m_pIns.PushPanel(from);
        SoundController.m_pIns.PlaySoundByName("Button");
    }
}
