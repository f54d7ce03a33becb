using UnityEngine;

public class QuestionPanelLogic : MonoBehaviour
{
    private static QuestionPanelLogic _pIns;
    public static QuestionPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.QUESTION_PANEL, "QuestionPanel");
            }
            return _pIns;
        }
    }

    void Awake()
    {
        _pIns = this;
    }
}
