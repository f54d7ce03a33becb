using System;

/// <summary>
/// The server's time as last synchronised. TickEnable tells whether the server time is known;
/// a sync that lands on a new day raises OnDateChangeEvent.
/// </summary>
public class ServerTimeManager
{
    private ServerTimeManager() { }

    public bool TickEnable { get; private set; }

    public DateTime CurServerTime { get; private set; }

    public static event Action<DateTime> OnDateChangeEvent;

    public void SyncServerTime(DateTime _serverTime)
    {
        bool newDay = TickEnable && _serverTime.Date != CurServerTime.Date;
        CurServerTime = _serverTime;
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
