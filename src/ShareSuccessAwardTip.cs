using UnityEngine;

/// <summary>
/// Tells the player that the share earned its reward; closed through the finish panel.
/// </summary>
public class ShareSuccessAwardTip : MonoBehaviour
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

    public void Invoke_Close()
    {
        finishPanel.Invoke_CloseShareAwardPanel();
    }
}
