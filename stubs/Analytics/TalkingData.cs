// Stand-in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency): keeps every call it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>TalkingData analytics. Every call of the SDK is appended to <see cref="Calls"/>; events also to <see cref="Events"/>.</summary>
public static class TalkingDataGA
{
    public static readonly List<string> Calls = new List<string>();
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static void OnStart(string appId, string channelId) { Calls.Add($"OnStart:{appId},{channelId}"); }
    public static string GetDeviceId() { return SystemInfo.deviceUniqueIdentifier; }
    public static void OnEnd() { Calls.Add("OnEnd"); }

    public static void OnEvent(string actionId, Dictionary<string, string> parameters)
    {
        var copy = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters);
        Events.Add(new KeyValuePair<string, Dictionary<string, string>>(actionId, copy));
        Calls.Add("OnEvent:" + actionId + "{" + string.Join(",", copy.Select(kv => kv.Key + "=" + kv.Value)) + "}");
    }

    public static void Reset()
    {
        Calls.Clear();
        Events.Clear();
    }
}

public enum AccountType { ANONYMOUS, REGISTERED, SINA_WEIBO, QQ, TENCENT_WEIBO }

/// <summary>The player's TalkingData account.</summary>
public class TDGAAccount
{
    public string AccountId { get; private set; }
    public AccountType Type { get; private set; }

    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Calls.Add("SetAccount:" + accountId);
        return new TDGAAccount { AccountId = accountId };
    }

    public void SetAccountType(AccountType type)
    {
        Type = type;
        TalkingDataGA.Calls.Add("SetAccountType:" + type);
    }
}

/// <summary>TalkingData's real-money charges, recorded in TalkingDataGA.Calls.</summary>
public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        TalkingDataGA.Calls.Add(FormattableString.Invariant($"OnChargeRequest:{orderId},{iapId},{currencyAmount},{currencyType},{virtualCurrencyAmount},{paymentType}"));
    }

    public static void OnChargeSuccess(string orderId) { TalkingDataGA.Calls.Add("OnChargeSuccess:" + orderId); }
}
