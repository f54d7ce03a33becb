using UnityEngine;

/// <summary>
/// A running character's life: hits take HP away.
/// </summary>
public class Character
{
    public int HP = 3;

    public void Damage(int _damage, Vector3 _point)
    {
        HP -= _damage;
    }
}
