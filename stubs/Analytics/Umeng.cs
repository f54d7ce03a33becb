// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): keeps every call it is given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Umeng
{
    /// <summary>Umeng analytics. Every call is appended to <see cref="Calls"/>; events also to <see cref="Events"/>.</summary>
    public static class Analytics
    {
        public static readonly List<string> Calls = new List<string>();
        public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();
        public static string AppKey { get; private set; }
        public static string ChannelId { get; private set; }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            AppKey = appKey;
            ChannelId = channelId;
            Calls.Add($"StartWithAppKeyAndChannelId:{appKey},{channelId}");
        }

        public static void SetLogEnabled(bool value) { Calls.Add("SetLogEnabled:" + value); }
        public static void onPause() { Calls.Add("onPause"); }
        public static void onResume(string appKey, string channelId) { Calls.Add($"onResume:{appKey},{channelId}"); }
        public static void onKillProcess() { Calls.Add("onKillProcess"); }

        /// <summary>
        /// This stub only records the event in Events and Calls, while the real Umeng SDK reports
        /// it to Umeng's analytics service and keeps no such list.
        /// </summary>
        public static void Event(string eventId, Dictionary<string, string> attributes)
        {
            var copy = attributes == null ? new Dictionary<string, string>() : new Dictionary<string, string>(attributes);
            Events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventId, copy));
            Calls.Add("Event:" + eventId + "{" + string.Join(",", copy.Select(kv => kv.Key + "=" + kv.Value)) + "}");
        }

        public static void Reset()
        {
            Calls.Clear();
            Events.Clear();
            AppKey = null;
            ChannelId = null;
        }
    }

    /// <summary>Umeng game analytics: payments, recorded in Analytics.Calls.</summary>
    public static class GA
    {
        public enum PaySource { Source9 = 9 }

        public static void Pay(double cash, PaySource source, string item, int amount, double price)
        {
            Analytics.Calls.Add(FormattableString.Invariant($"Pay:{cash},{source},{item},{amount},{price}"));
        }
    }
}
