/*
 * Offers the player more answer chances and passes the yes or no choice to QuestionPanelLogic
 * after hiding itself.
 */
using UnityEngine;

public class MoreAnswerChanceTip : MonoBehaviour 
{
    [SerializeField]
    GameObject iapInfoObj;

    [SerializeField]
    GameObject quesBtnParObj;
    [SerializeField]
    TweenScale moreAnswerChanceTween;

    public void Invoke_MoreAnswerChancNo()
    {
        gameObject.SetActive(false);

        QuestionPanelLogic.m_pIns.Invoke_MoreAnswerChancNo();
    }

    public void Invoke_MoreAnswerChanceYes()
    {
        gameObject.SetActive(false);

        QuestionPanelLogic.m_pIns.Invoke_MoreAnswerChanceYes();
    }

    public void Show(int _gem)
    {
        // The button position and the purchase info are reset on every show, so a layout left from
        // an earlier zero-gem showing does not carry over.
        originalPos();
        iapInfoObj.SetActive(false);

        gameObject.SetActive(true);

        // With zero or fewer gems, the purchase info is shown and the buttons move down 78 units
        // to make room for it.
        if (_gem <= 0)
        {
            iapInfoObj.SetActive(true);

            iapPos();
        }

        moreAnswerChanceTween.PlayForward();
    }

    void iapPos()
    {
        quesBtnParObj.transform.localPosition = new Vector3(0, -78, 0);
    }

    void originalPos()
    {
        quesBtnParObj.transform.localPosition = Vector3.zero;
    }
}
