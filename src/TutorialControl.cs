public class TutorialControl
{
    private TutorialControl() { }

    /// <summary>
    /// A new player starts in the forced tutorial; the flag is stored through LocalInfoLogic.
    /// </summary>
    public bool IsTutorialEnable
    {
        get { return LocalInfoLogic.m_pIns.GetInt("TutorialEnable", 1) != 0; }
    }
}
