// Stand-in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency): keeps every call it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>TalkingData analytics. Every call of the SDK is appended to <see cref="Calls"/>.</summary>
public static class TalkingDataGA
{
    public static readonly List<string> Calls = new List<string>();

    public static void OnStart(string appId, string channelId) { Calls.Add($"OnStart:{appId},{channelId}"); }
    public static string GetDeviceId() { return SystemInfo.deviceUniqueIdentifier; }
    public static void OnEnd() { Calls.Add("OnEnd"); }

    public static void OnEvent(string actionId, Dictionary<string, string> parameters)
    {
        var copy = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters);
        Calls.Add("OnEvent:" + actionId + "{" + string.Join(",", copy.Select(kv => kv.Key + "=" + kv.Value)) + "}");
    }
}

public enum AccountType { ANONYMOUS }

/// <summary>The player's TalkingData account.</summary>
public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Calls.Add("SetAccount:" + accountId);
        return new TDGAAccount();
    }

    public void SetAccountType(AccountType type)
    {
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
