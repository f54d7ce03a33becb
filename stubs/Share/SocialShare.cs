// Stand-in for the social share SDK (posts to WeChat, WeChat Moments, QZone, Tencent Weibo, Sina Weibo): in process, no network.
using System;
using System.Collections.Generic;

/// <summary>The share SDK. DirectShare posts to a platform it knows, keeping the post in <see cref="Posts"/>, and answers
/// through the game's callback as the SDK does: "SUCCESS:platform", or "FAIL:platform" for a platform it does not know.</summary>
public static class SocialShare
{
    static readonly string[] platforms = { "WEIXIN", "WEIXIN_CIRCLE", "QZONE", "TENCENT_WEIBO", "SINA" };
    public static readonly List<string> Posts = new List<string>();

    public static void DirectShare(string platform, Action<string> callback)
    {
        bool known = Array.IndexOf(platforms, platform) >= 0;
        if (known) Posts.Add(platform);
        callback((known ? "SUCCESS:" : "FAIL:") + platform);
    }
}
