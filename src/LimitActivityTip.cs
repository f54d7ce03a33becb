/*
 * Fills in and animates the limited-time activity panel from an ActivityLogic. It shows the gem
 * and coin rates, then two weekly reward descriptions, each with its own list of time slots. A
 * festival reward text follows, taken from the first flash award entry. When the opening tween
 * finishes, PopPackageLogic refreshes the UI for this object.
 */
using UnityEngine;

public class LimitActivityTip : MonoBehaviour
{
    [SerializeField]
    UILabel gemRateTxt;
    [SerializeField]
    UILabel coinRateTxt;
    [SerializeField]
    TweenScale limitActivityTween;
    [SerializeField]
    UILabel weekContent1Txt;
    [SerializeField]
    UILabel weekPeriod1Txt;
    [SerializeField]
    UILabel weekContent2Txt;
    [SerializeField]
    UILabel weekPeriod2Txt;
    [SerializeField]
    UILabel weekContent3Txt;
    [SerializeField]
    UILabel weekContent4Txt;

    public void Invoke_CloseLimitActivityIntro()
    {
        SoundController.m_pIns.PlaySoundByName("Button");

        gameObject.SetActive(false);
    }

    void Awake()
    {
        // Registered once in Awake, so every later replay of the tween triggers the same refresh.
        EventDelegate.Add(limitActivityTween.onFinished, () =>
        { PopPackageLogic.m_pIns.CallBack_RefreshUI(gameObject); });
    }

    public void OpenLimitActivityTip(ActivityLogic _activityLogic)
    {
        // Resetting first makes the scale animation replay from its start each time the panel
        // opens.
        limitActivityTween.ResetToBeginning();
        limitActivityTween.PlayForward();
        SoundController.m_pIns.PlaySoundByName("Button");

        ExMethod.SetText(gemRateTxt, "X" + _activityLogic.GemRate);
        ExMethod.SetText(coinRateTxt, "X" + _activityLogic.CoinRate);

        //填充数据
        _activityLogic.WeeklyInfoLst.Sort();

        // After sorting, the first and last entries decide the two descriptions, so the list must
        // not be empty.
        string weekFirstDesc = _activityLogic.WeeklyInfoLst[0].ActivityContent;
        string weekFirstPeriod = string.Empty;
        int weekFirstNum = 0;

        string weekLastDesc = _activityLogic.WeeklyInfoLst[_activityLogic.WeeklyInfoLst.Count - 1].ActivityContent;
        string weekLastPeriod = string.Empty;
        int weekLastNum = 0;
        // Each entry goes to the first group if its content matches the first description, and
        // otherwise to the last group if it matches that one. An entry that matches neither is
        // dropped, and when the two descriptions are equal, every entry goes to the first group.
        for (int _i = 0; _i < _activityLogic.WeeklyInfoLst.Count; ++_i)
        {
            if (weekFirstDesc.Equals(_activityLogic.WeeklyInfoLst[_i].ActivityContent))
            {
                weekFirstNum++;
                weekFirstPeriod += ExMethod.GetWeekDayDesc(_activityLogic.WeeklyInfoLst[_i].WeekDayID)
                    + "：" + ExMethod.GetDayPeriod(_activityLogic.WeeklyInfoLst[_i].StartTime)
                    + "-" + ExMethod.GetDayPeriod(_activityLogic.WeeklyInfoLst[_i].FinishTime);

                // Time slots are set two per line. Three slots A, B and C give "A      B\nC
                // ".
                if (weekFirstNum % 2 == 0)
                    weekFirstPeriod += "\n";
                else
                    weekFirstPeriod += "      ";
            }
            else if (weekLastDesc.Equals(_activityLogic.WeeklyInfoLst[_i].ActivityContent))
            {
                weekLastNum++;
                weekLastPeriod += ExMethod.GetWeekDayDesc(_activityLogic.WeeklyInfoLst[_i].WeekDayID)
                    + "：" + ExMethod.GetDayPeriod(_activityLogic.WeeklyInfoLst[_i].StartTime)
                    + "-" + ExMethod.GetDayPeriod(_activityLogic.WeeklyInfoLst[_i].FinishTime);

                if (weekLastNum % 2 == 0)
                    weekLastPeriod += "\n";
                else
                    weekLastPeriod += "      ";
            }
        }

        // NGUI colour tags: [rrggbb] starts a colour and [-] ends it.
        string coinStartStr = "[e85d15]", descColor = "[1b6f57]";

        // The pair's Key is shown as the coin multiplier and its Value as the lollipop multiplier.
        var coinGemRatePair = _activityLogic.GetCoinGemRatePair(weekFirstDesc);
        ExMethod.SetText(weekContent1Txt, descColor + "参与大奖赛获得的金币变为[-]" + coinStartStr + coinGemRatePair.Key + "[-]" +
            descColor + "倍，棒棒糖变为[-]" + coinStartStr + coinGemRatePair.Value + "[-]"+ descColor + "倍。[-]");
        ExMethod.SetText(weekPeriod1Txt, weekFirstPeriod);

        coinGemRatePair = _activityLogic.GetCoinGemRatePair(weekLastDesc);
        ExMethod.SetText(weekContent2Txt, descColor + "参与大奖赛获得的金币变为[-]" + coinStartStr + coinGemRatePair.Key + "[-]" +
            descColor + "倍，棒棒糖变为[-]" + coinStartStr + coinGemRatePair.Value + "[-]" + descColor + "倍。[-]");
        ExMethod.SetText(weekPeriod2Txt, weekLastPeriod);

        // Reads FlashAwardInfoLst[0], so that list must hold at least one entry.
        coinGemRatePair = _activityLogic.GetCoinGemRatePair(_activityLogic.FlashAwardInfoLst[0].ActivityContent);
        ExMethod.SetText(weekContent3Txt, descColor + "节日期间全天开放，奖励提升为：金币变为[-]" + coinStartStr + coinGemRatePair.Key +
            "[-]" + descColor + "倍，棒棒糖变为[-]" + coinStartStr + coinGemRatePair.Value + "[-]" + descColor + "倍！[-]");


        ExMethod.SetText(weekContent4Txt, descColor + "只有在活动时间内开始乐跑的玩家才可获得奖励哦。[-]");

        gameObject.SetActive(true);
    }
}
