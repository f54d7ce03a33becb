using System;

public class UpgradeTutorial
{
    private UpgradeTutorial() { }

    /// <summary>
    /// The opening camera animation has ended. The upgrade tutorial has no step of its own there, so
    /// it hands over to _startGame at once; the start itself keeps the tutorial's rules.
    /// </summary>
    public void CameraAnimTutorial(Action _startGame)
    {
        _startGame();
    }
}
