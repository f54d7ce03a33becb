using UnityEngine;

/// <summary>
/// The PK lottery: three ticket boxes, copper, silver and gold, one shown at a time.
/// </summary>
public class PKLotteryPanel : MonoBehaviour
{
    private const int CU = 0, AG = 1, AU = 2;

    private static PKLotteryPanel _pIns;
    public static PKLotteryPanel m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.PKLOTTERY_PANEL, "PKLotteryPanel");
            }
            return _pIns;
        }
    }

    /// <summary>
    /// Copper, silver and gold boxes.
    /// </summary>
    [SerializeField] private GameObject[] lotteryBoxObj;

    [SerializeField] private UILabel lotteryItemNameTxt;
    [SerializeField] private UILabel lotteryItemDescTxt;

    public int CurLotteryBox { get; private set; }

    void Awake()
    {
        _pIns = this;
    }

    public void PlayLotterySound()
    {
        SoundController.m_pIns.PlaySoundByName("Lottery");
    }

    public void Invoke_SwitchCuLottery()
    {
        switchLottery(CU);
    }

    public void Invoke_SwitchAgLottery()
    {
        switchLottery(AG);
    }

    public void Invoke_SwitchAuLottery()
    {
        switchLottery(AU);
    }

    /// <summary>
    /// Draws from the shown box: the copper, silver and gold boxes are the lottery levels 1, 2 and 3.
    /// A roll past the level's odds draws nothing and clears the text.
    /// </summary>
    public void Invoke_DoLottery()
    {
        LotteryConfig tmpConfig = GameRunningData.m_pIns.PKLotteryConfig;
        int tmpLevel = CurLotteryBox + 1;
        LotteryItem tmpItem = tmpConfig.LIConfigMap.GetValueByKey(tmpConfig.DoLottery(tmpLevel, Random.Range(0f, 1f)));
        lotteryItemNameTxt.text = tmpItem == null ? string.Empty : tmpItem.Name;
        lotteryItemDescTxt.text = tmpItem == null ? string.Empty : tmpItem.GetDetailDesc(tmpLevel);
    }

    private void switchLottery(int _box)
    {
        CurLotteryBox = _box;
        for (int i = 0; i < lotteryBoxObj.Length; i++)
        {
            lotteryBoxObj[i].SetActive(i == _box);
        }
    }
}
