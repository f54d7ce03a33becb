using System;
using System.Globalization;
using LitJson;
using UnityEngine;

/// <summary>
/// Asks the game server. Each answer ("status|json", status "0" when done) comes on a later frame,
/// as a web request's would; it carries the server's time, which keeps ServerTimeManager ticking. A
/// request that does not get through stops the tick and fails.
/// </summary>
public class ServerLogic
{
    private const float ANSWER_DELAY = 0.2f;

    private ServerLogic() { }

    public void RegistDevice(Action<string> _success, Action<string> _fail)
    {
        request(_success, _fail, "RegistDevice", SystemInfo.deviceUniqueIdentifier);
    }

    public void GetRankLstInfo(string _uid, Action<string> _success, Action<string> _fail)
    {
        request(_success, _fail, "GetRankLst", _uid);
    }

    public void RegistPlayer(string _name, Action<string> _success, Action<string> _fail)
    {
        request(_success, _fail, "RegistPlayer", SystemInfo.deviceUniqueIdentifier, _name);
    }

    public void GetMail(string _uid, Action<string> _success, Action<string> _fail)
    {
        request(_success, _fail, "GetMail", _uid);
    }

    private void request(Action<string> _success, Action<string> _fail, string _api, params string[] _args)
    {
        string answer;
        try
        {
            answer = GameServer.Instance.Request(_api, _args);
        }
        catch (TimeoutException e)
        {
            answer = null;
            Debug.Log(e.Message);
        }
        Singleton<InvokeManager>.Instance.Invoke(ANSWER_DELAY, () => {
            if (answer == null)
            {
                Singleton<ServerTimeManager>.Instance.StopTick();
                _fail("timeout");
                return;
            }
            JsonData data = JsonMapper.ToObject(answer.Split('|')[1]);
            Singleton<ServerTimeManager>.Instance.SyncServerTime(DateTime.Parse((string)data["time"], CultureInfo.InvariantCulture));
            if (answer.StartsWith("0|"))
                _success(answer);
            else
                _fail(answer);
        });
    }
}
