/*
 * Forwards the exit-confirmation buttons to InitPanelLogic; Init must run before either button is
 * pressed.
 */
using UnityEngine;

public class GameExitTip : MonoBehaviour
{
    InitPanelLogic initPanelLogic;

    public void Init(InitPanelLogic _initPanelLogic)
    {
        initPanelLogic = _initPanelLogic;
    }

    public void Show(bool _state)
    {
        gameObject.SetActive(_state);
    }

    public void Invoke_ExitGameTipYes()
    {
        initPanelLogic.Invoke_ExitGameTipYes();
    }

    public void Invoke_ExitGameTipNo()
    {
        initPanelLogic.Invoke_ExitGameTipNo();
    }
}
