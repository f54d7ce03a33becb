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

    /// <summary>
    /// The opening camera animation has ended. The upgrade tutorial has no step of its own there, so
    /// it hands over to _startGame at once; the start itself keeps the tutorial's rules.
    /// </summary>
    public void CameraAnimTutorial(Action _startGame)
    {
        _startGame();
    }

    /// <summary>
    /// During the forced tutorial the finger points at the character button; the tap ends that step
    /// (the finger goes) and opens the character panel.
    /// </summary>
    public void CharacterPanelTutorial(UnityEngine.GameObject _finger, Action _enterCharacterPanel)
    {
        if (Singleton<TutorialControl>.Instance.IsTutorialEnable)
        {
            _finger.SetActive(false);
        }
        _enterCharacterPanel();
    }

    /// <summary>
    /// Ends (or restarts) the forced tutorial: it is TutorialControl's stored flag.
    /// </summary>
    public void FinishForceTutorial(bool _finished)
    {
        LocalInfoLogic.m_pIns.SetInt("TutorialEnable", _finished ? 0 : 1);
    }
}
