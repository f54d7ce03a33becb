using System;

public class ServerLogic
{
    private ServerLogic() { }

    /// <summary>
    /// The current rank list of the player's contest, answered "status|json". No game server is
    /// reached from this build, so every request answers its failure.
    /// </summary>
    public void GetRankLstInfo(string _uid, Action<string> _success, Action<string> _fail)
    {
        _fail(string.IsNullOrEmpty(_uid) ? "unregistered" : "unreachable");
    }
}
