public class TutorialControl
{
    private TutorialControl() { }

    // The forced tutorial is on until the player has finished it once (kept in LocalInfoLogic).
    public bool IsTutorialEnable
    {
        get { return LocalInfoLogic.m_pIns.GetInt("TutorialFinished", 0) == 0; }
    }
}
