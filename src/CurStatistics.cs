using System;

/// <summary>
/// The counters of one run (or the totals and bests kept from runs): each change is announced to
/// the screens bound to it.
/// </summary>
public class CurStatistics
{
    private int gold, gem, score, monsterKill;
    private float length;

    public event Action<int> OnGoldChangeEvent;
    public event Action<int> OnGemChangeEvent;
    public event Action<int> OnScoreChangeEvent;
    public event Action<int> OnLengthChangeEvent;
    public event Action<int> OnMonsterKillChangeEvent;

    public int Gold { get { return gold; } set { gold = value; raise(OnGoldChangeEvent, value); } }
    public int Gem { get { return gem; } set { gem = value; raise(OnGemChangeEvent, value); } }
    public int Score { get { return score; } set { score = value; raise(OnScoreChangeEvent, value); } }
    public int MonsterKill { get { return monsterKill; } set { monsterKill = value; raise(OnMonsterKillChangeEvent, value); } }
    // Metres run; the screens show whole metres.
    public float Length { get { return length; } set { length = value; raise(OnLengthChangeEvent, (int)value); } }

    private static void raise(Action<int> _event, int _value)
    {
        if (_event != null)
        {
            _event(_value);
        }
    }
}
