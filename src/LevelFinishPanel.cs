/*
 * Ends a level run on screen: Init shows either the win or the lose object and the matching result
 * text.
 */
using UnityEngine;

/// <summary>
/// The end of a level run: passed or failed.
/// </summary>
public class LevelFinishPanel : MonoBehaviour
{
    private static LevelFinishPanel _pIns;
    public static LevelFinishPanel m_pIns
    {
        get
        {
            // The first read registers the panel with UILogic; this returns whatever Awake has set
            // by then.
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.LEVELFINISH_PANEL, "LevelFinishPanel");
            }
            return _pIns;
        }
    }

    [SerializeField] GameObject winObj;
    [SerializeField] GameObject loseObj;
    [SerializeField] UILabel resultTxt;

    void Awake()
    {
        _pIns = this;
    }

    public void Init(bool _isWin)
    {
        winObj.SetActive(_isWin);
        loseObj.SetActive(!_isWin);
        ExMethod.SetText(resultTxt, _isWin ? "闯关成功" : "闯关失败");
    }
}
