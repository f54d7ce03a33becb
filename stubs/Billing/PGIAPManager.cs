// Stand-in for the billing SDK's PGIAPManager: the purchase entry point; it answers every purchase unpaid.
using System;
using System.Collections.Generic;

/// <summary>The billing manager. <see cref="Pay"/> records the purchase, raises OnBillingStart, then
/// answers through OnBillingFinished: unpaid, unless a test has called AnswerPaidForTest(true). It
/// never grants anything itself.</summary>
public class PGIAPManager
{
    public static PGIAPManager sharedInstance = new PGIAPManager();
    public static event Action<PayItem> OnBillingStart;
    public static event Action<PayItem, bool> OnBillingFinished;

    public object payInfo = new PayThreeNet();
    public PAY_CHANNEL payChannel = PAY_CHANNEL.PC_THREENET;
    public readonly List<PayItem> Requests = new List<PayItem>();
    bool answerPaid;

    public string GetChannelName()
    {
        return payChannel == PAY_CHANNEL.PC_THREENET ? "ThreeNet" : payChannel == PAY_CHANNEL.PC_APPLE ? "Apple" : "None";
    }

    public void Pay(PayItem item)
    {
        Requests.Add(item);
        OnBillingStart?.Invoke(item);
        OnBillingFinished?.Invoke(item, answerPaid);
    }

    /// <summary>Test only: makes the following purchases answer paid (true) or unpaid (false).</summary>
    public void AnswerPaidForTest(bool paid) { answerPaid = paid; }

    /// <summary>Test only: a fresh sharedInstance (unpaid, no requests) and no event handlers.</summary>
    public static void ResetForTest()
    {
        sharedInstance = new PGIAPManager();
        OnBillingStart = null;
        OnBillingFinished = null;
    }
}
