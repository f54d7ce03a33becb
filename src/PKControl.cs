using UnityEngine;

/// <summary>
/// The rival runner of a PK run; attacks take its HP down to 0.
/// </summary>
public class PKControl : MonoBehaviour
{
    public int HP = 100;

    public void BeAttack(int _damage)
    {
        HP = Mathf.Max(0, HP - _damage);
    }
}
