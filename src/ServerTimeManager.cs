using System;
using UnityEngine;

/// <summary>
/// The server's time: the last answer's, moving on with the frames while TickEnable (the server
/// time is known). The date of the last answer is saved; an answer on a later date (the first one
/// after launch included) raises OnDateChangeEvent.
/// </summary>
public class ServerTimeManager
{
    private ServerTimeManager() { }

    public bool TickEnable { get; private set; }

    private DateTime syncTime;
    private float syncAt;
    public DateTime CurServerTime { get { return TickEnable ? syncTime.AddSeconds(Time.time - syncAt) : syncTime; } }

    public static event Action<DateTime> OnDateChangeEvent;

    public void SyncServerTime(DateTime _serverTime)
    {
        string today = _serverTime.ToString("yyyyMMdd");
        bool newDay = string.CompareOrdinal(today, LocalInfoLogic.m_pIns.GetString("LastServerDate", today)) > 0;
        LocalInfoLogic.m_pIns.SetString("LastServerDate", today);
        syncTime = _serverTime;
        syncAt = Time.time;
        TickEnable = true;
        if (newDay && OnDateChangeEvent != null)
        {
            OnDateChangeEvent(_serverTime);
        }
    }

    /// <summary>
    /// The server could not be reached: time no longer ticks.
    /// </summary>
    public void StopTick()
    {
        TickEnable = false;
    }
}
