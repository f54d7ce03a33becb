public class TutorialControl
{
    private TutorialControl() { }

    /// <summary>
    /// True while a tutorial run is played: it settles nothing.
    /// </summary>
    public bool IsTutorialEnable;
}
