// Stand-in for the billing SDK's PAY_CHANNEL: which pay channel the build uses.
/// <summary>The pay channel: none, the Chinese carriers' SMS billing (three networks), or Apple.</summary>
public enum PAY_CHANNEL { PC_NONE, PC_THREENET, PC_APPLE }
