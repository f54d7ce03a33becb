/// <summary>
/// A boss's HP; attacks take it down to 0.
/// </summary>
public class BossLogic
{
    public int HP;

    public void BeAttack(int _damage)
    {
        HP = System.Math.Max(0, HP - _damage);
    }
}
