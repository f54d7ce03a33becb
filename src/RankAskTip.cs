using UnityEngine;

/// <summary>
/// Asks on the finish panel whether to look at the rank; yes and no go back to the panel.
/// </summary>
public class RankAskTip : MonoBehaviour
{
    private FinishPanelLogic finishPanel;

    public void Init(FinishPanelLogic _finishPanel)
    {
        finishPanel = _finishPanel;
    }

    public void Show(bool _show)
    {
        gameObject.SetActive(_show);
    }

    public void Invoke_Yes()
    {
        finishPanel.Inovke_EnterRankYes();
    }

    public void Invoke_No()
    {
        finishPanel.Invoke_EnterRankNo();
    }
}
