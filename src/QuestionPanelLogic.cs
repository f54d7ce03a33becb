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
        PopPackageLogic.m_pIns.RegistTip<MoreAnswerChanceTip>("MoreAnswerChanceTip");
    }

    /// <summary>
    /// Answer chances the player has bought, stored through LocalInfoLogic.
    /// </summary>
    public int BoughtAnswerChance
    {
        get { return LocalInfoLogic.m_pIns.GetInt("BoughtAnswerChance", 0); }
        private set { LocalInfoLogic.m_pIns.SetInt("BoughtAnswerChance", value); }
    }

    [SerializeField] private GameObject regulationObj;
    [SerializeField] private UILabel remainChanceTxt;

    /// <summary>
    /// The rules page shows only in the REGULATION state.
    /// </summary>
    public void ChangeQuestionStateShow(QuestionState _state)
    {
        regulationObj.SetActive(_state == QuestionState.REGULATION);
    }

    public void UpdateRemainChance()
    {
        remainChanceTxt.SetText(BoughtAnswerChance);
    }

    /// <summary>
    /// Declining more chances leaves the questions for the panel they were opened from.
    /// </summary>
    public void Invoke_MoreAnswerChancNo()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        UILogic.m_pIns.BringLastPanelIn();
    }

    /// <summary>
    /// More chances are bought at the shop's answer-chance point; they are added only when billing
    /// answers paid.
    /// </summary>
    public void Invoke_MoreAnswerChanceYes()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        PayManager.m_pIns.Pay(PayType.Item9, () => BoughtAnswerChance += PayManager.m_pIns.ShopItemMap[PayType.Item9].Value, null, null);
    }
}
