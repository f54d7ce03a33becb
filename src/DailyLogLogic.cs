using UnityEngine;

/// <summary>
/// The daily log-in tip: it pops once per server day, on the menu. Without the server's time it waits.
/// </summary>
public class DailyLogLogic
{
    private DailyLogLogic() { }

    public void Popup(bool _onMenu)
    {
        ServerTimeManager time = Singleton<ServerTimeManager>.Instance;
        if (!_onMenu || !time.TickEnable)
        {
            return;
        }
        string today = time.CurServerTime.ToString("yyyyMMdd");
        if (LocalInfoLogic.m_pIns.GetString("DailyLogDate", string.Empty) == today)
        {
            return;
        }
        LocalInfoLogic.m_pIns.SetString("DailyLogDate", today);
        Object.Instantiate(Resources.Load("DailyLogTip")).name = "DailyLogTip";
    }
}
