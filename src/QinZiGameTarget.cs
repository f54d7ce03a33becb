/// <summary>
/// The goal of a parent-child round.
/// </summary>
public enum QinZiGameTarget
{
    HIGHERSCORE,
    MORECOINS,
    MOREFRUIT,
    MOREMONSTER,
    MORENUMBER,
    ENDURANCE,
}
