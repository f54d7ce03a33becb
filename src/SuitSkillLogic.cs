/*
 * Suit skill hooks reached through m_pIns: the revive check reports false, and the heal check
 * restores 1 HP each time the passed length, divided by mi, exceeds the highest value seen so far.
 */
using UnityEngine;
using GameLogicNew;

public class SuitSkillLogic : MonoBehaviour
{
    public static SuitSkillLogic m_pIns = null;

    void Awake()
    {
        m_pIns = this;
    }

    
    private int lastHeal = 0;
    private int reviveCounts = 1;
    int mi = 1;

    
    public bool UseSuitReviveSkill()
    {
        return false;
    }

    public void UseSuitHealHPSkill(int _length)
    {
        // With mi at 1, lengths 3, 3 and then 5 heal once at 3 and once at 5.
        int key = _length / this.mi;

        if (this.lastHeal < key)
        {
            this.lastHeal = key;
            RoleRunLogic.m_pIns.HealHP(1);
        }
    }

    public void Reset()
    {
    }
}
