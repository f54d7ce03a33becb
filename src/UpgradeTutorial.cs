using System;

public class UpgradeTutorial
{
    private UpgradeTutorial() { }

    /// <summary>
    /// Shown the first time a level is lost (remembered through LocalInfoLogic); the callback runs
    /// when it is done.
    /// </summary>
    public void LevelLoseTutorial(Action _callBack)
    {
        if (LocalInfoLogic.m_pIns.GetInt("LevelLoseTutorial", 0) == 0)
        {
            LocalInfoLogic.m_pIns.SetInt("LevelLoseTutorial", 1);
        }
        if (_callBack != null)
        {
            _callBack();
        }
    }
}
