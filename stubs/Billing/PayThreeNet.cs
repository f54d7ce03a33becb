// Stand-in for the billing SDK's PayThreeNet: the carrier pay channel's native calls, recorded.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The carrier pay channel. Each native call it gets is recorded in <see cref="Requests"/>. It has no
/// exit screen of its own: Exit sends its default-exit message to the game's menu object, as the SDK does, and
/// YDExit quits the game.</summary>
public class PayThreeNet
{
    public readonly List<string> Requests = new List<string>();
    public string channelId = "0";

    public string GetChannelID() { return channelId; }
    public void YKLoading() { Requests.Add("YKLoading"); }
    public void Exit() { Requests.Add("Exit"); GameObject.Find("InitPanel").SendMessage("DefaultExit"); }
    public void YDExit() { Requests.Add("YDExit"); Application.Quit(); }
    public void More() { Requests.Add("More"); }
    public void UserIdInit() { Requests.Add("UserIdInit"); }
    public void onUseItem(string useItem, string useNum, string getItem, string getNum) { Requests.Add($"onUseItem:{useItem},{useNum},{getItem},{getNum}"); }
    public void onSelfItem(string id, string label) { Requests.Add($"onSelfItem:{id},{label}"); }
    public void onSelfItemOnce(string id, string label) { Requests.Add($"onSelfItemOnce:{id},{label}"); }
}
