/*
 * Builds the high-score share panel. A bit mask switches each share button on or off, and the
 * visible buttons are laid out in a row. The panel then shows the icon of the player's role and a
 * title chosen by the kind of record. The share buttons forward to GameUIController.
 */
using UnityEngine;

public class HighScoreShareTip : MonoBehaviour
{
    [SerializeField]
    GameObject[] shareBtnArr;
    [SerializeField]
    GameObject[] sharePanelRoleIconArr;
    [SerializeField]
    GameObject[] titleShareParObj;
    [SerializeField]
    UILabel highScoreTxt;
    [SerializeField]
    GameObject qzADObj;

    // 是否开启分享，用二进制位监控哪个分享按钮打开；从低往高
    private bool isOpen(int _switch, SHARE_INDEX _index)
    {
        // Tests the bit at the enum's value. For example, _switch 6 (binary 110) with WX=1 tests
        // bit 2 and gives true; with SINA=3 it tests bit 8 and gives false.
        return ((_switch & (1 << (int)_index)) != 0);
    }

    // 按照开播过的数量布局
    private void shareBtnsInit(int _shareCode)
    {
        // 按钮数量和枚举量不符无法排布
        if (shareBtnArr.Length > System.Enum.GetNames(typeof(SHARE_INDEX)).Length)
            Debug.LogError("Share Type Error!!");

        int _sumOpen = 0;
        bool isBtnOpen = false;
        for (int _i = 0; _i < shareBtnArr.Length; _i++)
        {
            // Button _i is read from bit _i+1, so bit 0 of the code is never consulted.
            isBtnOpen = isOpen(_shareCode, (SHARE_INDEX)(_i + 1));

            shareBtnArr[_i].SetActive(isBtnOpen);
            if (isBtnOpen)
            {
                // Visible buttons are packed from x=-157 in steps of 102, so a third visible
                // button sits at -157+2*102=47, whatever its index in the array.
                shareBtnArr[_i].transform.localPosition = new Vector3(-157 + _sumOpen * 102, -183f, 0f);
                _sumOpen++;
            }
        }
    }

    public void ShareHighScorePanelShow(int _roleType, int _highScore, int _shareCode, bool _isQinZiMode, bool _newHisRecord, bool _toDayBestScore)
    {
        //隐藏亲子模式提示标签
        qzADObj.SetActive(false);
        //按钮设置
        shareBtnsInit(_shareCode);
        highScoreTxt.gameObject.SetActive(false);
        //单次最高分成绩角色图标
        for (int _i = 0; _i < sharePanelRoleIconArr.Length; _i++)
        {
            sharePanelRoleIconArr[_i].SetActive(false);
        }
        // _roleType is 1-based, so role 1 uses element 0.
        sharePanelRoleIconArr[_roleType - 1].SetActive(true);

        //标题设置
        for (int _i = 0; _i < titleShareParObj.Length; _i++)
        {
            titleShareParObj[_i].SetActive(false);
        }

        if (_isQinZiMode)
        {
            //特殊处理，亲子模式
            qzADObj.SetActive(true);
            // This branch returns before the activation at the end, so the panel's active state is
            // not changed here.
            return;
        }
        else//非亲子模式
        {
            // A new all-time record outranks a best score for today, and that outranks a plain
            // single-run score.
            if (_newHisRecord)
                titleShareParObj[2].SetActive(true);//总成绩排行
            else if (_toDayBestScore)
                titleShareParObj[1].SetActive(true);//今日成绩排行
            else
                titleShareParObj[0].SetActive(true);//单次成绩

            highScoreTxt.gameObject.SetActive(true);
            ExMethod.SetText(highScoreTxt, _highScore);
        }
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Invoke_CloseSharePanel()
    {
        SoundController.m_pIns.PlaySoundByName("Button");

        gameObject.SetActive(false);
    }

    public void Invoke_ShareWEIXIN()
    {
        GameUIController.m_pIns._invoke_ShareWEIXIN();
    }

    public void Invoke_ShareWEIXIN_CIRCLE()
    {
        GameUIController.m_pIns._invoke_ShareWEIXIN_CIRCLE();
    }

    public void Invoke_ShareQZONE()
    {
        GameUIController.m_pIns._invoke_ShareQZONE();
    }

    public void Invoke_ShareTENCENT_WEIBO()
    {
        GameUIController.m_pIns._invoke_ShareTENCENT_WEIBO();
    }

    public void Invoke_ShareSINA()
    {
        GameUIController.m_pIns._invoke_ShareSINA();
    }

    /// <summary>
    /// The values start at 1 and give the bit positions read by isOpen.
    /// </summary>
    enum SHARE_INDEX
    {
        WX = 1,
        PYQ = 2,
        SINA = 3,
        QZONE = 4,
        TXWB = 5
    }
}
