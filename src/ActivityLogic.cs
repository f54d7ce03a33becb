using System;
using System.Collections.Generic;

public class ActivityLogic
{
    private static ActivityLogic _pIns;
    public static ActivityLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new ActivityLogic();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// The weekly periods and the all-day festival awards, from Resources/CSV/Activity.
    /// </summary>
    public List<ActivityInfo> WeeklyInfoLst { get; private set; }
    public IList<ActivityInfo> FlashAwardInfoLst { get; private set; }

    private ActivityLogic()
    {
        WeeklyInfoLst = new List<ActivityInfo>();
        FlashAwardInfoLst = new List<ActivityInfo>();
        foreach (ActivityInfo info in CSVTools.LoadAndAnalyse<ActivityInfo>("CSV/Activity"))
        {
            (info.Kind.Trim() == "Flash" ? FlashAwardInfoLst : WeeklyInfoLst).Add(info);
        }
    }

    /// <summary>
    /// Coin (Key) and gem (Value) rates of an activity content; a currency it does not name stays 1.
    /// </summary>
    public KeyValuePair<float, float> GetCoinGemRatePair(string _activityContent)
    {
        float coin = 1f, gem = 1f;
        foreach (CurrencyTypeValuePair pair in _activityContent.Conver2CurrencyTypeValuePairArr())
        {
            if (pair.CurrencyType == CURRENCY_TYPE.GOLD)
                coin = pair.Value;
            else
                gem = pair.Value;
        }
        return new KeyValuePair<float, float>(coin, gem);
    }

    public float CoinRate { get { return curRatePair().Key; } }
    public float GemRate { get { return curRatePair().Value; } }
    public bool IsInActivity { get { return curActivity() != null; } }

    // The rates of the weekly period the server time is in; outside every period the rates are 1.
    private KeyValuePair<float, float> curRatePair()
    {
        ActivityInfo info = curActivity();
        return info == null ? new KeyValuePair<float, float>(1f, 1f) : GetCoinGemRatePair(info.ActivityContent);
    }

    // The weekly period the server time is in; without server time no activity runs.
    private ActivityInfo curActivity()
    {
        ServerTimeManager time = Singleton<ServerTimeManager>.Instance;
        if (time.TickEnable)
        {
            DateTime now = time.CurServerTime;
            int weekDay = now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek;
            int minute = now.Hour * 60 + now.Minute;
            foreach (ActivityInfo info in WeeklyInfoLst)
            {
                if (info.WeekDayID == weekDay && minute >= info.StartTime && minute < info.FinishTime)
                {
                    return info;
                }
            }
        }
        return null;
    }
}
