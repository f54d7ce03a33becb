// Stand-in for the game's server: in process, no network. It keeps what it is told (devices,
// players, mail its side sends) and answers each request as "status|json" ("0" = done) from that alone;
// its contest is open, and no score is sent to it, so the contest's lists are empty.
using System;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>The game server. Every answer carries the server's time; while unreachable (a test's
/// own call) every request throws TimeoutException, as a request that never gets through.</summary>
public class GameServer
{
    public static GameServer Instance = new GameServer();

    readonly Dictionary<string, string> deviceUids = new Dictionary<string, string>();
    readonly Dictionary<string, string> names = new Dictionary<string, string>();
    readonly Dictionary<string, List<string>> mail = new Dictionary<string, List<string>>();
    bool reachable = true;
    public readonly List<string> Requests = new List<string>();

    public string Request(string api, params string[] args)
    {
        if (!reachable) throw new TimeoutException("server unreachable: " + api);
        Requests.Add(api + ":" + string.Join(",", args));
        switch (api)
        {
            case "RegistDevice":
                string uid = Uid(args[0]);
                return Answer("0", new Dictionary<string, object> { { "uid", uid }, { "name", names.TryGetValue(uid, out var n) ? n : "" } });
            case "RegistPlayer":
                names[Uid(args[0])] = args[1];
                goto case "RegistDevice";
            case "GetRankLst":
                return Answer("0", new Dictionary<string, object> { { "activity", true }, { "rank", new List<object>() }, { "lastRank", new List<object>() } });
            case "GetMail":
                var sent = mail.TryGetValue(args[0], out var m) ? m : new List<string>();
                mail.Remove(args[0]);
                return Answer("0", new Dictionary<string, object> { { "mail", sent } });
        }
        return Answer("1", new Dictionary<string, object> { { "error", "unknown request " + api } });
    }

    // A device gets its account (uid) the first time it is seen.
    string Uid(string device)
    {
        if (!deviceUids.TryGetValue(device, out var uid)) deviceUids[device] = uid = (10001 + deviceUids.Count).ToString();
        return uid;
    }

    static string Answer(string status, Dictionary<string, object> data)
    {
        data["time"] = DateTime.Now.ToString("s");
        return status + "|" + JsonSerializer.Serialize(data);
    }

    /// <summary>The server's side sends a mail to the player of that account; it is delivered at the player's next GetMail.</summary>
    public void SendMail(string uid, string text)
    {
        (mail.TryGetValue(uid, out var sent) ? sent : mail[uid] = new List<string>()).Add(text);
    }

    /// <summary>Test only: makes the server unreachable (false) or reachable again.</summary>
    public void SetReachableForTest(bool value) { reachable = value; }

    /// <summary>Test only: a fresh server that knows nothing.</summary>
    public static void ResetForTest() { Instance = new GameServer(); }
}
