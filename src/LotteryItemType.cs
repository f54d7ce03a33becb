/// <summary>
/// Kinds of lottery item; None, being first, is the enum's default value.
/// </summary>
public enum LotteryItemType
{
    None,
    Coin,
    Gem,
    Magnet,
    Shield,
    Revive,
}
