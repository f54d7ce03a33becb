public class RoleRunLogic
{
    private static RoleRunLogic _pIns;
    public static RoleRunLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new RoleRunLogic();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// The counters of the current run; a new run starts a new one.
    /// </summary>
    public CurStatistics CurStatisticsInfo = new CurStatistics();

    // The run starts on the paper plane (a flying start).
    public bool IBPaperPlane;

    public readonly ModelLogic ModelLogicObj = new ModelLogic();

    public int MaxHP = 3;
    public int HP = 3;

    /// <summary>
    /// Heals the running hero, up to its full HP.
    /// </summary>
    public void HealHP(int _hp)
    {
        HP = UnityEngine.Mathf.Min(HP + _hp, MaxHP);
    }

    /// <summary>
    /// Plays a hero's voice, "<sound>_<role>".
    /// </summary>
    public void PlaySpecifyHeroSound(int _roleType, string _sound)
    {
        SoundController.m_pIns.PlaySoundByName(_sound + "_" + _roleType);
    }
}
