using UnityEngine;

/// <summary>
/// A weapon the boss throws. A hit takes _damage from its HP; at 0 it breaks and is gone.
/// </summary>
public class BossWeapon : MonoBehaviour
{
    public int HP;

    public void BeHit(int _damage)
    {
        HP -= _damage;
        if (HP <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
